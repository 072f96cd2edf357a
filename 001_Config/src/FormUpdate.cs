using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;

namespace Config
{
    public partial class FormUpdate : Form
    {
        public bool bexit;
        string smid;
        string gapp;
        ResourceManager MfRs = new System.Resources.ResourceManager(typeof(FormUpdate));

        public FormUpdate(string smid, string gapp)
        {
            InitializeComponent();
            this.smid = smid;
            this.gapp = gapp;
        }

        private void FormUpdate_Load(object sender, EventArgs e)
        {
            if ("win_en_US".Equals(gapp))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en-US"); 
            }
            if ("win_zh_CN".Equals(gapp))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("zh-CN");
            }
            ApplyResource();
            bexit = getNewUI();
            // Closed once shown: Mono can't close a form inside its Load.
            BeginInvoke(new MethodInvoker(Close));
        }

        private void ApplyResource()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormUpdate));
            foreach (Control control in Controls)
            {
                resources.ApplyResources(control, control.Name);
            }
        }

        private void ExcuteCommand(string cmd)
        {
            try
            {
                Process tempProc = new System.Diagnostics.Process();
                tempProc.StartInfo.FileName = cmd;
                tempProc.StartInfo.UseShellExecute = false;
                tempProc.StartInfo.RedirectStandardInput = true;
                tempProc.StartInfo.RedirectStandardOutput = true;
                tempProc.StartInfo.RedirectStandardError = true;
                tempProc.Start();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.Message);
            }
        }

        private bool getNewUI()
        {
            int ver = MyUtil.getVer();
            Parts part = MyUtil.getPart();
            int uid = part != null ? part.uid : 1;
            MySW s = MyUtil.getMySW(smid, uid);
            if ((null != s.url) && (ver < s.ver ))
            {
                string normalString = MyUtil.DownloadFile(s.url,s.md5);
               if (normalString==null)
                {
                    return false;
                }

                if (normalString.EndsWith(".exe"))
                {
                    MessageBox.Show(MfRs.GetString( "new_ui_2"),MfRs.GetString( "new_ui_1"));
                    ExcuteCommand(s.md5 + ".exe");
                    MyUtil.setVer(s.ver);
                    return true;
                }
                else if (normalString.EndsWith(".zip"))
                {
                    if(ZipHelper.UnZip(normalString, s.md5))
                    {
                        MessageBox.Show(MfRs.GetString( "new_ui_2"),MfRs.GetString( "new_ui_1"));
                        ExcuteCommand(s.md5 + "/setup.exe");
                        MyUtil.setVer(s.ver);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
