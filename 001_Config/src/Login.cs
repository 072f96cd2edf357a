using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using System.Threading;
using  System.Resources;
using System.Globalization;

namespace Config
{
    public partial class Login : Form
    {
        ResourceManager MfRs = new System.Resources.ResourceManager(typeof(Login));

        string name = null;
        string  password = null;
        string hkey=null;
        string pw = "******";
        string gapp = null;
        Parts ipart;
        
        public Login(string gapp,Parts ipart)
        {
            InitializeComponent();
            button_Login.Enabled = false;

            this.gapp = gapp;
            this.ipart = ipart;
        }

        private void Click_Agree(object sender, EventArgs e)
        {
            button_Login.Enabled = gpdr_agree.Checked;
        }

        private  void button_Login_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(password))
            {
                return;
            }
            hkey = MyUtil.getCpuInfo();

            ipart.init(name, password, hkey);

            Parts p = MyUtil.slogin(ipart);
            if (p.check_state(2u))
            {
                p = MyUtil.getPart();
                if ((!p.check_jobs(144115188075855872ul))&&(!p.check_jobs(288230376151711744ul)) && p.pname.Equals(ipart.pname))
                {
                    copy(p);
                }
            }
            else
            {
                copy(p);
            }

            if (ipart.bulang&&(!ipart.gapp.Equals(gapp)))
            {
                ipart.gapp = gapp;
                MyUtil.setPart(ipart);
            }

            if (ipart.check_state(2u))
            {
                MessageBox.Show(MfRs.GetString("login_tip"));
            }
            else
            {
                if (!ipart.check_state(8u))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }
        void copy(Parts lpart)
        {
            ipart.jobs = lpart.jobs;
            ipart.sta = lpart.sta;
            ipart.gapp = lpart.gapp;
            ipart.gurl = lpart.gurl;
            ipart.guser = lpart.guser;
            ipart.uid = lpart.uid;
        }

        private void onInameChanged(object sender, EventArgs e)
        {
            name = iname.Text;
        }

        private void onIpasswordOnchanged(object sender, EventArgs e)
        {
            if (!pw.Equals(ipassword))
            {
                password = MyUtil.getMD5( ipassword.Text);
            }
        }

        private void Login_Load(object sender, EventArgs e)
        {
            setLang();
            Parts p = MyUtil.getPart();

            if (!p.check_state(8u))
            {
                iname.Text = p.pname;
                ipassword.Text = pw;
                hkey = p.hkey;
                password = p.ppw;
            }
        }

        void setLang()
        {
            if ("win_en_US".Equals(gapp))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                bt_lang.Text = "Spanish";
            }
            else if ("win_es_ES".Equals(gapp))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("es-ES");
                bt_lang.Text = "中文";
            }
            else if ("win_zh_CN".Equals(gapp))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("zh-CN");
                bt_lang.Text = "English";
            }
            ApplyResource();
         
        }

        private void ApplyResource()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Login));
            foreach (Control control in Controls)
            {
                resources.ApplyResources(control, control.Name);
            }

            
        }

        private void bt_lang_Click(object sender, EventArgs e)
        {
            if (bt_lang.Text.Equals("中文"))
            {
                gapp = "win_zh_CN";
            }
            else if (bt_lang.Text.Equals("English"))
            {
                gapp = "win_en_US";
            }
            else if (bt_lang.Text.Equals("Spanish"))
            {
                gapp = "win_es_ES";
            }
            setLang();
            ipart.bulang = true;
        }

        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            Close();
        }
    }
}
