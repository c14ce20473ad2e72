namespace uninstHKS
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public class Frm_Uninst : global::System.Windows.Forms.Form
    {
        private global::System.ComponentModel.IContainer components;
        private string strMySoftwareAppName;
        private string strMsgboxTitlePromptText;
        private string strExceptMsgboxPromptText;
        private string strMySoftwareAppVersion;

        public Frm_Uninst()
        {
            this.Shown += this.Frm_Uninst_Shown;
            this.strMySoftwareAppName = "持持账务管理系统";
            this.strMsgboxTitlePromptText = "系统提示";
            this.strExceptMsgboxPromptText = "系统无法完成该操作，原因是：";
            this.strMySoftwareAppVersion = "4.2.2.3";
            this.InitializeComponent();
        }

        private void uninstall()
        {
            try
            {
                global::System.Diagnostics.Process currentProcess = global::System.Diagnostics.Process.GetCurrentProcess();
                if (global::System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName).Length > 1)
                { global::Microsoft.VisualBasic.Interaction.MsgBox("卸载程序 已经运行了，请先退出或在任务管理器结束它再试！", global::Microsoft.VisualBasic.MsgBoxStyle.Exclamation, this.strMsgboxTitlePromptText); }
                else
                {
                    foreach (global::System.Diagnostics.Process item in global::System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName))
                    { if (item.Id != currentProcess.Id && item.MainModule.FileName == currentProcess.MainModule.FileName) item.Kill(); }
                    bool mainAppRunning = false;
                    foreach (global::System.Diagnostics.Process item in global::System.Diagnostics.Process.GetProcesses())
                    {
                        if (item.ProcessName == "JYHKS")
                        {
                            global::Microsoft.VisualBasic.Interaction.MsgBox("检测到 " + this.strMySoftwareAppName + " 正在运行，请先退出系统后再尝试进行卸载！！", global::Microsoft.VisualBasic.MsgBoxStyle.Exclamation, this.strMsgboxTitlePromptText);
                            mainAppRunning = true;
                            break;
                        }
                    }
                    if (!mainAppRunning && global::Microsoft.VisualBasic.Interaction.MsgBox("您确定要卸载 " + this.strMySoftwareAppName + " 吗？", global::Microsoft.VisualBasic.MsgBoxStyle.YesNo | global::Microsoft.VisualBasic.MsgBoxStyle.Question, this.strMsgboxTitlePromptText) != global::Microsoft.VisualBasic.MsgBoxResult.No)
                    {
                        this.deleteCurrAppStartupRun();
                        string uninstallKeyName = this.strMySoftwareAppName + " " + this.strMySoftwareAppVersion;
                        string uninstallKeyPath = "SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + uninstallKeyName;
                        global::Microsoft.Win32.RegistryKey uninstallKey = global::Microsoft.Win32.Registry.LocalMachine.OpenSubKey(uninstallKeyPath);
                        if (global::Microsoft.VisualBasic.Information.IsNothing(uninstallKey))
                        {
                            uninstallKeyPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + uninstallKeyName;
                            uninstallKey = global::Microsoft.Win32.Registry.LocalMachine.OpenSubKey(uninstallKeyPath);
                        }
                        if (global::Microsoft.VisualBasic.Information.IsNothing(uninstallKey))
                        {
                            global::Microsoft.VisualBasic.Interaction.MsgBox("当前系统没有安装【" + this.strMySoftwareAppName + this.strMySoftwareAppVersion + "】版本，无法完成卸载！", global::Microsoft.VisualBasic.MsgBoxStyle.Exclamation, this.strMsgboxTitlePromptText);
                        }
                        else
                        {
                            string uninstallPath = uninstallKey.GetValue("UninstallPath").ToString();
                            uninstallKey.Close();
                            if (global::Microsoft.VisualBasic.Strings.Len(uninstallPath) <= 0)
                            {
                                global::Microsoft.VisualBasic.Interaction.MsgBox("读取软件安装信息路径错误，无法完成卸载！", global::Microsoft.VisualBasic.MsgBoxStyle.Exclamation, this.strMsgboxTitlePromptText);
                            }
                            else
                            {
                                int index = global::Microsoft.VisualBasic.Strings.InStrRev(uninstallPath, "\\", -1, global::Microsoft.VisualBasic.CompareMethod.Binary);
                                string installerDirectory = global::Microsoft.VisualBasic.Strings.Mid(uninstallPath, 1, index - 1);
                                string installerCommand = global::Microsoft.VisualBasic.Strings.Mid(uninstallPath, index + 1, global::Microsoft.VisualBasic.Strings.Len(uninstallPath) - index);
                                index = global::Microsoft.VisualBasic.Strings.InStr(installerCommand, "/", global::Microsoft.VisualBasic.CompareMethod.Binary);
                                string installerFileName = global::Microsoft.VisualBasic.Strings.Mid(installerCommand, 1, index - 1);
                                installerCommand = global::Microsoft.VisualBasic.Strings.Mid(installerCommand, global::Microsoft.VisualBasic.Strings.Len(installerFileName) + 1, global::Microsoft.VisualBasic.Strings.Len(installerCommand) - global::Microsoft.VisualBasic.Strings.Len(installerFileName));
                                var startInfo = new global::System.Diagnostics.ProcessStartInfo();
                                startInfo.WorkingDirectory = global::System.Environment.SystemDirectory;
                                startInfo.FileName = "MsiExec.exe";
                                startInfo.Arguments = installerCommand + " /qr";
                                try
                                {
                                    global::System.Diagnostics.Process.Start(startInfo);
                                }
                                catch (global::System.Exception ex)
                                {
                                    global::Microsoft.VisualBasic.Interaction.MsgBox(this.strExceptMsgboxPromptText + "\r\n" + ex.Message, global::Microsoft.VisualBasic.MsgBoxStyle.Exclamation, this.strMsgboxTitlePromptText);
                                }
                            }
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                global::Microsoft.VisualBasic.Interaction.MsgBox(this.strExceptMsgboxPromptText + "\r\n" + ex.Message, global::Microsoft.VisualBasic.MsgBoxStyle.Exclamation, this.strMsgboxTitlePromptText);
            }
            this.exitThisApp();
        }

        private void exitThisApp()
        {
            try
            {
                global::System.Windows.Forms.Application.Exit();
            }
            catch (global::System.Exception ex)
            {
                global::Microsoft.VisualBasic.Interaction.MsgBox(this.strExceptMsgboxPromptText + "\r\n" + ex.Message, global::Microsoft.VisualBasic.MsgBoxStyle.Exclamation, this.strMsgboxTitlePromptText);
            }
        }

        private void deleteCurrAppStartupRun()
        {
            try
            {
                string subKeyName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
                string mainAppPath = global::System.Windows.Forms.Application.StartupPath + "\\JYHKS.exe";
                if (!global::System.IO.File.Exists(mainAppPath))
                {
                    return;
                }
                string fileName = global::System.IO.Path.GetFileName(mainAppPath);
                global::Microsoft.Win32.RegistryKey registryKey = global::Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subKeyName, true);
                if (!global::Microsoft.VisualBasic.Information.IsNothing(registryKey))
                {
                    object value = registryKey.GetValue(fileName);
                    if (!global::Microsoft.VisualBasic.Information.IsNothing(value))
                    {
                        registryKey.DeleteValue(fileName);
                    }
                    value = null;
                }
                registryKey.Close();
                registryKey = null;
            }
            catch (global::System.Exception)
            {
            }
        }

        private void Frm_Uninst_Shown(object sender, global::System.EventArgs e)
        {
            try
            {
                this.Visible = false;
                this.uninstall();
            }
            catch (global::System.Exception ex)
            {
                global::Microsoft.VisualBasic.Interaction.MsgBox(this.strExceptMsgboxPromptText + "\r\n" + ex.Message, global::Microsoft.VisualBasic.MsgBoxStyle.Exclamation, this.strMsgboxTitlePromptText);
            }
        }

        [global::System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Frm_Uninst));
            this.SuspendLayout();
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(1, 1);
            this.ControlBox = false;
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((global::System.Drawing.Icon)resources.GetObject("$this.Icon"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Uninst";
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "卸载软件";
            this.ResumeLayout(false);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
