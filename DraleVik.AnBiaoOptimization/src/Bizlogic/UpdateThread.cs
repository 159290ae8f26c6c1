/*
 * Starts the updater executable from the application folder and blocks the calling thread until it
 * exits. SoftUpdate returns silently when SysManage reports no network; if either executable is
 * missing it returns, showing a message box only when ShowDialog is true. The updater gets the
 * main form's window handle, the "Version" app setting and the main executable's path in one
 * argument string.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoCommon;
using DraleVik.AnBiaoOptimization.View;

namespace DraleVik.AnBiaoOptimization.Bizlogic
{
	public class UpdateThread
	{
		public static int ReceiveParm;

		public void SoftUpdate(bool ShowDialog, Form mainfrm)
		{
			Process process = null;
			string updaterPath;
			string mainExePath;
			if (!SysManage.NetWorkStatus())
			{
				return;
			}
			// The suite's updater (002) and the program it starts again after the update (006). Joined with the
			// platform's separator: the started program's folder is read from its path (MONO_IOMAP maps no such path).
			updaterPath = Path.Combine(Application.StartupPath, "DraleVik.Update.exe");
			mainExePath = Path.Combine(Application.StartupPath, "DraleVik.exe");
			if (!File.Exists(updaterPath))
			{
				if (ShowDialog)
				{
					MessageBox.Show("由于网络不可用，无法完成企业版下载升级！");
				}
				return;
			}
			if (!File.Exists(mainExePath))
			{
				if (ShowDialog)
				{
					MessageBox.Show("无法完成企业版下载升级！");
				}
				return;
			}
			if (ShowDialog)
			{
				process = Process.Start(updaterPath, "MainHandle=" + mainfrm.Handle.ToString() + " CurrentVersion=" + this.GetVersion() + " UpExePath=" + mainExePath);
			}
			else
			{
				process = Process.Start(updaterPath, string.Concat(new string[]
				{
					"MainHandle=",
					mainfrm.Handle.ToString(),
					" CurrentVersion=",
					this.GetVersion(),
					" UpExePath=",
					mainExePath
				}));
			}
			if (process == null)
			{
				return;
			}
			// Polls every 10 ms and pumps messages with DoEvents so the form stays responsive. It
			// also stops waiting once the main form is disposed.
			while (!process.HasExited && !mainfrm.IsDisposed)
			{
				Thread.Sleep(10);
				Application.DoEvents();
			}
		}

		public string GetVersion()
		{
			return ConfigurationManager.AppSettings["Version"].ToString();
		}
	}
}
