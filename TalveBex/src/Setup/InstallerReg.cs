using System.Configuration.Install;
using System.ComponentModel;

namespace TalveBex.Setup
{
    /// <summary>
    /// RunInstaller(true) lets install tools find this class. It adds no steps of its own to the
    /// base Installer behaviour.
    /// </summary>
    [RunInstaller(true)]
    public class InstallerReg : Installer
    {

        private System.ComponentModel.IContainer components = null;

        public InstallerReg()
        {
            InitializeComponent();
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
