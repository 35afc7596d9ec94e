/*
 * Shows or hides the pause dialog and shows the time's-up dialog.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {
	public GameObject pausedDialog;
	public GameObject timesUpDialog;

	public void Dia_Paused (bool show) {
		pausedDialog.SetActive(show);
	}

	public void Dia_TimesUp () {
		timesUpDialog.SetActive(true);
	}
}
