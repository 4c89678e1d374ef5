using System;
using System.ComponentModel;
using System.Windows.Forms;
using prideLin;
using WinFormsApp17;

namespace Admin
{
    public partial class MainForm : Form
    {
        private void Menu_site_reg_Click(object sender, EventArgs e)
        {
            using (LicenceForm f = new LicenceForm())
                f.ShowDialog(this);
        }

        private async void MainForm_Load(object sender, EventArgs e)
        {
            LicenseService.Init(notify: (msg, pt) => NotificationForm.ShowNotification(msg, pt),
                                showLicenseDialog: owner =>
                                {
                                    using (LicenceForm f = new LicenceForm())
                                        return f.ShowDialog(owner);
                                });
            Enabled = false; // 라이선스 확인이 끝나기 전에는 쓸 수 없다
            await LicenseService.CheckAndEnforceAsync(this, Location);
            Enabled = true;
            await StartMain();
        }
    }
}
