/*
 * Lets the user pick a background colour and a text colour for the app, previews both on this
 * form, and writes them to the user settings only when Save is clicked. Load copies the stored RGB
 * values into the form, its two labels and the background colour dialog. The two Select buttons
 * change only what is shown. Save reads the colours back from the form's BackColor and
 * labelForeColour and persists them. Cancel just closes, so the stored settings keep their
 * previous values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using WeightWatcherTracker.Diary;

using TalveBex;


namespace WeightWatcherTracker
{
    public partial class Configure : Form
    {
        public Configure()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Load shows the saved colours: the background goes to both the form and
        /// colorDialogBackColour, so the dialog opens on the current choice, and the text colour
        /// goes to both labels.
        /// </summary>
        private void Configure_Load(object sender, EventArgs e)
        {
            colorDialogBackColour.Color = Color.FromArgb(Properties.Settings.Default.BackColourR,
                                                Properties.Settings.Default.BackColourG,
                                                Properties.Settings.Default.BackColourB);

            this.BackColor = Color.FromArgb(Properties.Settings.Default.BackColourR,
                                            Properties.Settings.Default.BackColourG,
                                            Properties.Settings.Default.BackColourB);

            labelBackColour.ForeColor = Color.FromArgb(Properties.Settings.Default.ForeColourR,
                                                       Properties.Settings.Default.ForeColourG,
                                                       Properties.Settings.Default.ForeColourB);
            labelForeColour.ForeColor = Color.FromArgb(Properties.Settings.Default.ForeColourR,
                                                       Properties.Settings.Default.ForeColourG,
                                                       Properties.Settings.Default.ForeColourB);
        }


        private void buttonBackColour_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialogBackColour.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Color.FromArgb with three components gives a fully opaque colour, so any alpha
                // from the dialog is dropped; pressing Cancel in the dialog leaves the form
                // unchanged.
                this.BackColor = Color.FromArgb(colorDialogBackColour.Color.R,
                                                colorDialogBackColour.Color.G,
                                                colorDialogBackColour.Color.B);
            }
        }


        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The form's current BackColor is the value saved, not the dialog's colour, so
            // whatever the preview shows is what gets stored.
            Properties.Settings.Default.BackColourR = BackColor.R;
            Properties.Settings.Default.BackColourG = BackColor.G;
            Properties.Settings.Default.BackColourB = BackColor.B;

            // Only labelForeColour is read; Configure_Load and buttonTextColour_Click always give
            // both labels the same colour, so either label would yield the same value.
            Properties.Settings.Default.ForeColourR = labelForeColour.ForeColor.R;
            Properties.Settings.Default.ForeColourG = labelForeColour.ForeColor.G;
            Properties.Settings.Default.ForeColourB = labelForeColour.ForeColor.B;

            // Settings.Save writes the user-scoped values out; without it the new colours would
            // last only for this run.
            Properties.Settings.Default.Save();
            Close();
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void buttonTextColour_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialogTextColour.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Both labels take the chosen colour, so the preview matches what Save stores.
                labelForeColour.ForeColor = Color.FromArgb(colorDialogTextColour.Color.R,
                                                           colorDialogTextColour.Color.G,
                                                           colorDialogTextColour.Color.B);
                labelBackColour.ForeColor = Color.FromArgb(colorDialogTextColour.Color.R,
                                                           colorDialogTextColour.Color.G,
                                                           colorDialogTextColour.Color.B);
            }
        }
    }
}
