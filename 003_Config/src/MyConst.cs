using System;

namespace Config
{
    /// <summary>
    /// Licence bits (Parts.check_jobs) of the calibration helpers; the same bits as
    /// enum_jobs ADJUST_OUTPUT_CURRENT, ADJUST_INPUT_POWER, ADJUST_INPUT_VOLT and
    /// ADJUST_OUTPUT_VOLTS, which init_jobs tests for groupBox2, groupBox9/groupBox4,
    /// groupBox10 and groupBox1.
    /// </summary>
    static class HWCapacity
    {
        public const ulong vo = 1UL << 50;
        public const ulong io = 1UL << 52;
        public const ulong kpf = 1UL << 55;
        public const ulong vi = 1UL << 59;
    }

    /// <summary>
    /// First command byte of the calibration writes (the A0 write command).
    /// </summary>
    static class CMD
    {
        public const byte CMD_CUSTOM = 0xA0;
    }

    /// <summary>
    /// Second command byte of the calibration writes sent with CMD.CMD_CUSTOM.
    /// </summary>
    enum CMD_CUSTOM : byte
    {
        VOM = 0x02,
        IOM = 0x03,
        KPI = 0x19,
        KPF = 0x1A,
        VIM = 0x1B,
    }

    /// <summary>
    /// Driver versions passed to MyVersion.highVerDrv.
    /// </summary>
    static class PVER
    {
        public const int verv22 = 22;
        public const int verv37 = 37;
    }
}
