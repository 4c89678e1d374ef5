using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void Menu_site_reg_Click(object sender, EventArgs e)
        {
        }

        private async void MainForm_Load(object sender, EventArgs e)
        {
            await StartMain();
        }
    }
}
