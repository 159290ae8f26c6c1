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
			string text;
			string text2;
			// With no network the method returns silently, even when ShowDialog is true.
			if (!SysManage.NetWorkStatus())
			{
				return;
			}
			text = Application.StartupPath + "\\DraleVik.AnBiaoOptimization.exe";
			text2 = Application.StartupPath + "\\DraleVik.AnBiaoOptimization.exe";
			if (!File.Exists(text))
			{
				if (ShowDialog)
				{
					MessageBox.Show("由于网络不可用，无法完成企业版下载升级！");
				}
				return;
			}
			if (!File.Exists(text2))
			{
				if (ShowDialog)
				{
					MessageBox.Show("无法完成企业版下载升级！");
				}
				return;
			}
			if (ShowDialog)
			{
				// ShowDialog selects upgrade mode, otherwise download mode; both pass the main
				// form's handle and the configured version.
				process = Process.Start(text, "--upgradewithcurrentversion " + mainfrm.Handle.ToString() + " --version " + this.GetVersion() + " --autostart " + text2);
			}
			else
			{
				process = Process.Start(text, string.Concat(new string[]
				{
					"--downloadwithcurrentversion ",
					mainfrm.Handle.ToString(),
					" --version ",
					this.GetVersion(),
					" --autostart ",
					text2
				}));
			}
			if (process == null)
			{
				return;
			}
			// Blocks the caller until the updater exits or the form is disposed, pumping messages
			// every 10 ms so the UI keeps responding.
			while (!process.HasExited && !mainfrm.IsDisposed)
			{
				Thread.Sleep(10);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Throws NullReferenceException when the Version setting is absent.
		/// </summary>
		public string GetVersion()
		{
			return ConfigurationManager.AppSettings["Version"].ToString();
		}
	}
}
