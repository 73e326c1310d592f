/*
 * Builds a fixed-size About dialog whose labels show the product name, the running assembly's
 * version and the engine version string handed to the constructor. OK closes it and is also the
 * accept button, so Enter closes it too.
 */
namespace margui
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Help > About. Shows the program's title, its own version and the version string the
    /// engine reports, which the caller reads from the engine and hands in.
    /// </summary>
    public class AboutBox1 : Form
    {
        private Label labelProductName;
        private Label labelVersion;
        private Label labelEngineVersion;
        private Button okButton;

        public AboutBox1(string engineVersion)
        {
            // Must run first, because it creates the labels that the next lines fill.
            InitializeComponent();

            this.Text = "About Kestrel Risk Model";
            this.labelProductName.Text = "Kestrel Risk Model";
            this.labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.labelEngineVersion.Text = "Risk model: " + engineVersion;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelProductName = new Label();
            this.labelVersion = new Label();
            this.labelEngineVersion = new Label();
            this.okButton = new Button();
            this.SuspendLayout();

            this.labelProductName.Location = new System.Drawing.Point(12, 12);
            this.labelProductName.Size = new System.Drawing.Size(300, 20);
            this.labelVersion.Location = new System.Drawing.Point(12, 36);
            this.labelVersion.Size = new System.Drawing.Size(300, 20);
            this.labelEngineVersion.Location = new System.Drawing.Point(12, 60);
            this.labelEngineVersion.Size = new System.Drawing.Size(300, 20);

            this.okButton.Location = new System.Drawing.Point(237, 92);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "&OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);

            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(324, 127);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelEngineVersion);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
