/*
 * Collects a user name and a license key and reports the outcome through Result instead of the
 * form's DialogResult. OK requires both fields to be non-empty and AppConfig.SetLicence to accept
 * the key. Only then are the name and license saved and Result set to OK before closing. The buy
 * button opens a license page in the browser, chosen by the current UI culture.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using MemMoni.Properties;
using static MemMoni.MemMoni;


// ユーザ登録ダイアログ
namespace MemMoni
{
    // ユーザ登録ダイアログ
    public partial class UserRegistDialog : Form
    {
        // ウィンドウを閉じる時の状態
        public DialogResult Result { get; set; }


        // コンストラクタ
        public UserRegistDialog()
        {
            InitializeComponent();
            // Result starts as Cancel, so closing the window any way other than a successful OK
            // reports cancellation.
            Result = DialogResult.Cancel;
        }

        // ダイアログを開いた時の初期処理
        private void OnLoad(object sender, EventArgs e)
        {
            editUserName.Text = "";
            editLicenseKey.Text = "";
        }

        // 「購入」ボタンをクリックしたとき
        private void toBuyButton_Click(object sender, EventArgs e)
        {
            CultureInfo JpCultureInfo = new CultureInfo("ja-JP");
            CultureInfo crntCultureInfo = Thread.CurrentThread.CurrentUICulture;
            // LCIDs are compared, so only exactly ja-JP selects the Japanese page. Neutral "ja"
            // and every other culture get the English page.
            if (JpCultureInfo.LCID == crntCultureInfo.LCID)
            {
                Process.Start("https://vendor.example/soft/MemMoni/index.htm#license");
            }
            else
            {
                Process.Start("https://vendor.example/en/MemMoni/index.htm#license");
            }
        }

        // 「OK」ボタンをクリックしたとき
        private void okButton_Click(object sender, EventArgs e)
        {
            // ユーザ名が入力されているか
            if (string.IsNullOrEmpty(editUserName.Text))
            {
                MessageBox.Show(Resources.IDS_LICENCE_ERR1, Resources.IDS_LICENCE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // ライセンスキーが入力されているか
            if (string.IsNullOrEmpty(editLicenseKey.Text))
            {
                MessageBox.Show(Resources.IDS_LICENCE_ERR2, Resources.IDS_LICENCE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ライセンスキーが正しいか
            if (!AppConfig.SetLicence(editLicenseKey.Text))
            {
                MessageBox.Show(Resources.IDS_LICENCE_ERR3, Resources.IDS_LICENCE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ライセンスをレジストリに保存
            AppConfig.SetUserName(editUserName.Text);
            // Nothing is saved until SetLicence has accepted the key.
            AppConfig.SaveLicenceToRegistory();
            AppConfig.SaveFile();

            Result = DialogResult.OK;
            Close();

        }

        // 「キャンセル」ボタンをクリックしたとき
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            Close();
        }
    }
}
