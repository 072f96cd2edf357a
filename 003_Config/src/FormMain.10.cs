using System;
using System.Windows.Forms;

namespace Config
{
    public partial class FormMain : Form
    {
        MyCmd iCmd;
        MyCV iCV;
        MyLac iLac;
        MyNB iNB;
        MyDimming iDim;
        MyDali idali;
        MyVersion iver;
        MyOTP iOTP;
        MyNTC iNTC;
        MyTiming iTiming;
        MyIr2K iir2k;
        MyKpi ikpi;
        MyKpf ikpf;
        MyKvi ikvi;
        MyKvo ikvo;
        MyKio ikio;
        MyK10v ik10v;
        Login ilogin;
        MyATES iATEs;
        /// <summary>
        /// Unlike the other fields, created with the form itself, so its mode bytes exist before
        /// any handler uses them.
        /// </summary>
        MyFmc ifmc = new MyFmc();
        string LOGO_WEBSITE_LINK;
    }
}
