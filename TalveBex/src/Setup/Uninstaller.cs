using System.Collections.Generic;
using System.Collections;
using System.Configuration;
using System.Configuration.Install;
using System.ComponentModel;
using Microsoft.Win32;

namespace TalveBex.Setup
{
    //INSTALLING/UNINSTALLING

    [RunInstaller(true)]
    public class Uninstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;

        public Uninstaller()
        {
            InitializeComponent();
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);

            // The install tool hands /TargetDir in through Context (Mono's tool sets none);
            // Uninstall reads it back from the saved state.
            if (Context != null)
                stateSaver["TargetDir"] = Context.Parameters["TargetDir"];
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            // The base uninstall runs before savedState is read.
            base.Uninstall(savedState);

            // Install stored the "TargetDir" entry. If the install ran without /TargetDir the
            // entry is null and TargetDir is empty.
            string TargetDir = System.Convert.ToString(savedState["TargetDir"]);
          
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
