// Stand-in for the mobile native dialog plug-in: a Yes/No dialog that stays open in
// MobileNativeDialog.opened until the host answers it, which fires OnComplete.
using System;
using System.Collections.Generic;

public enum MNDialogResult { YES, NO }

public class MobileNativeDialog
{
	public static List<MobileNativeDialog> opened = new List<MobileNativeDialog> ();

	public string title;
	public string message;

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog (string title, string message)
	{
		this.title = title;
		this.message = message;
		opened.Add (this);
	}

	// Closes the dialog with the button pressed; a dialog already closed cannot be answered again.
	public void answer (MNDialogResult result)
	{
		if (!opened.Remove (this))
			return;
		if (OnComplete != null)
			OnComplete (result);
	}

	internal static void reset ()
	{
		opened.Clear ();
	}
}
