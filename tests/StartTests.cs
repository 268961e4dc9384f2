/*
 * Checks the program's start and the About box it shows as a splash. Parallel test runs are turned
 * off for the whole assembly because the tests share static window state.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using EZConfig;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void StartShowsSplashThenMainWindow()
	{
		bool bSplashSeen = false;
		frmApplicationWindow pMain = null;
		// Main runs on its own STA thread, the apartment Windows Forms needs, while this thread
		// polls OpenForms for up to 300 × 50 ms, 15 seconds.
		Thread pThread = new Thread(() => Module1.Main());
		pThread.SetApartmentState(ApartmentState.STA);
		pThread.Start();
		for (int i = 0; i < 300 && pMain == null; i++)
		{
			Thread.Sleep(50);
			foreach (Form pForm in Application.OpenForms)
			{
				bSplashSeen |= pForm is AboutDlg;
				if (pForm is frmApplicationWindow && pForm.Visible)
					pMain = (frmApplicationWindow)pForm;
			}
		}
		Assert.True(bSplashSeen);
		Assert.NotNull(pMain);
		bool bSplashOpen = false;	// the splash must have closed before the main window shows
		foreach (Form pForm in Application.OpenForms)
			bSplashOpen |= pForm is AboutDlg;
		Assert.True(pMain.IsMdiContainer);
		pMain.Invoke(new MethodInvoker(pMain.Close));
		Assert.True(pThread.Join(10000));
		Assert.False(bSplashOpen);
	}

	[Fact]
	public void AboutBoxStaysAfterSplashAndClosesWithOK()
	{
		AboutDlg.CloseForm();	// leaves the shared fading step negative, as after the splash
		AboutDlg pAbout = new AboutDlg();
		bool bVisibleAfterFade = false;
		System.Windows.Forms.Timer pTimer = new System.Windows.Forms.Timer();
		pTimer.Interval = 1500;
		pTimer.Tick += delegate
		{
			pTimer.Stop();
			// Opacity 1 means fully opaque: the fading step left by CloseForm must not fade or
			// hide this box.
			bVisibleAfterFade = pAbout.Visible && pAbout.Opacity == 1;
			pAbout.m_btnOK.PerformClick();
		};
		pTimer.Start();
		Assert.Equal(DialogResult.OK, pAbout.ShowDialog());
		Assert.True(bVisibleAfterFade);
	}
}
