/*
 * Holds one MyApplication instance, created by a static field initializer, and exposes it as
 * Application, through which Main runs the Windows Forms application.
 */
namespace uninstHKS.My
{
    using System.CodeDom.Compiler;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    [HideModuleName, StandardModule, DebuggerNonUserCode, GeneratedCode("MyTemplate", "11.0.0.0")]
    internal sealed class MyProject
    {
        private static readonly MyApplication m_MyApplication = new MyApplication();

        [HelpKeyword("My.Application")]
        internal static MyApplication Application
        {
            get { return m_MyApplication; }
        }
    }
}
