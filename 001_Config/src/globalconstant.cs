/*
 * Holds the shared numeric codes the program works with: frame bytes, command and sub-command
 * codes, state and job bit flags, dimming types, DALI command numbers, NFC buffer offsets, and the
 * steps of the discovery and bootloader state machines. None of it runs; other code compares these
 * values, combines them with | and tests them with &. Many enums are single-bit flag sets, and
 * others are plain sequential codes. Several enums give the same number to more than one name, so
 * any code that turns a value back into a name, or switches on it, has to allow for that overlap.
 */
namespace Config
{
    /// <summary>
    /// Members take bits 1 through 4 and leave bit 0 unused. Several can be held together in one
    /// uint and each one tested with &amp;.
    /// </summary>
    public enum enum_FPS : uint
    {
        FIND_DALI = (1 << 1),
        FIND_DMX = (1 << 2),
        FIND_NFC = (1 << 3),
        FIND_COM = (1 << 4),
    }
    /// <summary>
    /// The end bytes 0x0D and 0x0A are ASCII CR and LF. The head byte has the same value as
    /// CMD_READ_3A in enum_cmd1, so the byte value alone can't tell the two apart.
    /// </summary>
    public enum enum_frame : byte
    {
        FRAME_HEAD_3A = 0x3A,
        FRAME_END1_0D = 0x0D,
        FRAME_END2_0A = 0x0A,
    }
    /// <summary>
    /// Most requests have an acknowledgement code one higher: 0x35→0x36, 0x3A→0x3B, 0x3C→0x3D,
    /// 0xA0→0xA1, 0xA2→0xA3, 0xA5→0xA6, 0xA7→0xA8 and 0xA9→0xAA. CMD_NFC_RD_A4 has no such partner
    /// here, and CMD_ACK_OK_55 stands alone.
    /// </summary>
    public enum enum_cmd1 : byte
    {
        CMD_READ_TYPE_35 = 0x35,
        CMD_TYPE_ACK_36 = 0x36,
        CMD_READ_3A = 0x3A,
        CMD_READ_ACK_3B = 0x3B,
        CMD_DIM_3C = 0x3C,
        CMD_DIM_ACK_3D = 0x3D,
        CMD_ACK_OK_55 = 0x55,
        CMD_MOSO_WR_A0 = 0xA0,
        CMD_MOSO_WR_ACK_A1 = 0xA1,
        CMD_MOSO_RD_A2 = 0xA2,
        CMD_MOSO_RD_ACK_A3 = 0xA3,
        CMD_NFC_RD_A4 = 0xA4,
        CMD_DALI_A5 = 0xA5,
        CMD_DALI_ACK_A6 = 0xA6,
        CMD_WR_NFC_A7 = 0xA7,
        CMD_WR_NFC_ACK_A8 = 0xA8,
        CMD_RD_NFC_A9 = 0xA9,
        CMD_RD_NFC_ACK_AA = 0xAA,
    }
    /// <summary>
    /// Three groups of sub-codes reuse one byte range. DIM_OFFSET_00, DRV_OUT_CURRENT_00 and
    /// MOSO_PARA_00 are all 0x00, and TYPE_OFFSET_0B equals MOSO_OTP_0B. C# allows same-valued
    /// members, but two case labels with one value in a single switch won't compile, and
    /// Enum.ToString on a shared value may return any of the matching names.
    /// </summary>
    public enum enum_cmd2 : byte
    {
        DIM_OFFSET_00 = 0x00,
        DRV_OUT_CURRENT_00 = 0x00,
        DRV_OUT_VOLTAGE_01 = 0x01,
        DRV_OUT_PWM_RATIO_05 = 0x05,
        DRV_OUT_POWER_06 = 0x06,
        TYPE_OFFSET_0B = 0x0B,
        DRV_USE_LJDL_11 = 0x11,
        DRV_TEMPERATURE_12 = 0x12,
        LAMPS_TEMPERATURE_13 = 0x13,
        DRV_USE_TIME_14 = 0x14,
        DRV_FAULT_15 = 0x15,

        /// <summary>
        /// The MOSO group runs without gaps from 0x00 to 0x1E. DALI_RESET_18 sits inside it at
        /// 0x18.
        /// </summary>
        MOSO_PARA_00 = 0x00,
        MOSO_RATIO_01 = 0x01,
        MOSO_ADJ_UO_02 = 0x02,
        MOSO_ADJ_IO_03 = 0x03,
        MOSO_JIAO_TD_04 = 0x04,
        MOSO_JIAO_CK_05 = 0x05,
        MOSO_JIAO_TL_06 = 0x06,
        MOSO_ADJ_10V_07 = 0x07,
        MOSO_SIGNAL_DIM_08 = 0x08,
        MOSO_TIMING_DIM_09 = 0x09,
        MOSO_LAC_0A = 0x0A,
        MOSO_OTP_0B = 0x0B,
        MOSO_OTP_DRV_0C = 0x0C,
        MOSO_OTP_LAMPS_0D = 0x0D,
        MOSO_TEST_I_0E = 0x0E,
        MOSO_RATED_I_0F = 0x0F,
        MOSO_RESET_DATA_10 = 0x10,
        MOSO_MADC_11 = 0x11,
        MOSO_TEST_U_12 = 0x12,
        MOSO_RATED_U_13 = 0x13,
        MOSO_IR2K_14 = 0x14,
        MOSO_UR2K_15 = 0x15,
        MOSO_NTC_16 = 0x16,
        MOSO_NFC_17 = 0x17,
        DALI_RESET_18 = 0x18,
        MOSO_PO2PI_19 =0x19,
        MOSO_PO2PF_1A =0x1A,
        MOSO_ADJ_UI_1B =0x1B,
        MOSO_DRV_FW_1C =0x1C,
        MOSO_DMX_PARA_1D =0x1D,
        MOSO_DMX_UID_1E = 0x1E,
        
        /// <summary>
        /// ATE_SET_END_A5 has the same number as CMD_DALI_A5, but because it belongs to a different
        /// enum type it can only be compared after a cast.
        /// </summary>
        ATE_SET_END_A5 = 0xA5,
        /// <summary>
        /// The NFC group reuses 0x01 to 0x06. For example, NFC_READER_01, MOSO_RATIO_01 and
        /// DRV_OUT_VOLTAGE_01 all equal 1.
        /// </summary>
        NFC_READER_01 = 0x01,
        NFC_NTAG_UID_02 = 0x02,
        NFC_USER_MEMORY_03 = 0x03,
        NFC_FFM_MEMORY_04 = 0x04,
        NFC_SYSTEM_AREA_05 = 0x05,
        NFC_DYNAMIC_REGISTERS_06 = 0x06,
    }
    /// <summary>
    /// Bit 0 is unused, and the flags occupy bits 1 through 14, so all of them fit in one uint.
    /// </summary>
    public enum enum_state : uint
    {
        STA_LOGIN = (1 << 1),
        STA_LOGOUT = (1 << 2),
        STA_LOCK = (1 << 3),
        STA_IDLE = (1 << 4),
        STA_START = (1 << 5),
        STA_STOP = (1 << 6),
        STA_SET_ALL_WAIT = (1 << 7),
        STA_SET_ALL_START = (1 << 8),
        STA_SET_ALL_END = (1 << 9),
        // The NFC auto-set cycle of FormMain runs on the same states that MyCmd sets and tests.
        WRITE_APP_READY = STA_SET_ALL_WAIT,
        WRITE_APP_READY_ACK = STA_SET_ALL_START,
        WRITE_APP_END = STA_SET_ALL_END,
        /// <summary>
        /// msk_autoset is the single bit 512 of STA_SET_ALL_END, not the union of the three set-all
        /// bits. Masking with it therefore tests only the end state.
        /// </summary>
        msk_autoset = STA_SET_ALL_END,
        sta_wrok = (1 << 10),
        sta_wrnok = (1 << 11),
        sta_id512 = (1 << 12),
        sta_RunCmd = (1 << 13),
        sta_endRunCmd = (1 << 14),
    }
    /// <summary>
    /// Lower and upper bound pairs: transmit break 16 to 32, transmit MAB 1 to 7, transmit rate 1
    /// to 40, receive break 8 to 32, receive MAB 1 to 11. No units are given here.
    /// </summary>
    public enum enum_WID_PARA : int
    {
        WID_TX_BREAK_MIN = 16,
        WID_TX_BREAK_MAX = 32,
        WID_TX_MAB_MIN = 1,
        WID_TX_MAB_MAX = 7,
        WID_TX_RATE_MIN = 1,
        WID_TX_RATE_MAX = 40,
        WID_RX_BREAK_MIN = 8,
        WID_RX_BREAK_MAX = 32,
        WID_RX_MAB_MIN = 1,
        WID_RX_MAB_MAX = 11,
        
    }

    /// <summary>
    /// Groups restart their numbering, so CODE_INFO, UPDATE_OTP_DRV and ERASE_MOSO_DATA are all 1,
    /// and PORT_RX_ATES equals PORT_TX_ATEC. Code must use the member it means, because the enum
    /// value can't tell them apart. The ulong base type also admits values above the int range.
    /// </summary>
    public enum enum_const : ulong
    {
        CODE_INFO = 0x01,
        CODE_SW = 0x02,
        CODE_MODEL = 0x03,
        CODE_PART = 0x04,
        CODE_LOG = 0x05,
        /// <summary>
        /// UPDATE_ codes run from 0x01 through 0x15 (21) without gaps.
        /// </summary>
        UPDATE_OTP_DRV =0x01,
        UPDATE_OTP_LAMPS = 0x02,
        UPDATE_CV = 0x03,
        UPDATE_NB = 0x04,
        UPDATE_DIMMING = 0x05,
        UPDATE_TIMING = 0x06,
        UPDATE_LAC = 0x07,
        UPDATE_DALI = 0x08,
        UPDATE_DMX = 0x09,
        UPDATE_SET_PARA = 0x0A,
        UPDATE_SET_RATIO = 0x0B,  
        UPDATE_RESET_DATA = 0x0C,
        UPDATE_SET_MODE = 0x0D,
        UPDATE_NFC = 0x0E,
        UPDATE_ADJ_IM = 0x0F,
        UPDATE_ADJ_VM = 0x10,
        UPDATE_ADJ_PWM = 0x11,
        UPDATE_ADJ_PI = 0x12,
        UPDATE_ADJ_PF = 0x13,
        UPDATE_ADJ_VI = 0x14,
        UPDATE_SET_END = 0x15,

        /// <summary>
        /// These are plain counts and selectors rather than flags. READ_ALL and READ_NO_RATIO take
        /// 31 and 32, just past REPEAT_READ_PERIOD at 30.
        /// </summary>
        TIMING_LEN_MAX = 8,
        TIMING_ID_START = 1,
        MAX_NUM_TL = 24,
        REPEAT_READ_PERIOD = 30,
        READ_ALL = 31,
        READ_NO_RATIO = 32,

        /// <summary>
        /// Erase selectors are single bits from 0x01 to 0x10, so several can be ORed into one
        /// request. For example, ERASE_MOSO_DATA | ERASE_USER_DATA gives 0x03.
        /// </summary>
        ERASE_MOSO_DATA = 0x01,
        ERASE_USER_DATA = 0x02,
        ERASE_BLACK_DATA = 0x04,
        ERASE_DALI_BANK = 0x08,
        ERASE_DALI_DATA = 0x10,

        /// <summary>
        /// SET_MOSO_MODE and EXIT_MOSO_MODE are bits 6 and 7 of a byte, and MASK_PORT keeps the low
        /// 8 bits. SET_LIFE_MODE (0x0100) lies outside that mask, so (0x0100 | 0x40) &amp;
        /// MASK_PORT leaves only 0x40.
        /// </summary>
        SET_MOSO_MODE = 0x40,
        EXIT_MOSO_MODE = 0x80,
        MASK_PORT = 0xFF,
        SET_LIFE_MODE = 0x0100,
                
        RESET_PASSWORD = 42330,
        MADC_PASSWORD = 23205,
        /// <summary>
        /// The two port pairs mirror each other: ATES receives on 6000 and sends on 6001, while
        /// ATEC does the reverse. Each side's send port is therefore the other side's receive port.
        /// </summary>
        PORT_RX_ATES = 6000,
        PORT_TX_ATES = 6001,
        PORT_RX_ATEC = 6001,
        PORT_TX_ATEC = 6000,
        
        LEN_REF =11,
        LEN_REF_METER =10,

        /// <summary>
        /// Count of attempts for a command, used as a plain number rather than a flag.
        /// </summary>
        TIMES_RETRY_CMD = 3,
        
        /// <summary>
        /// The four status words share the high byte 0x5A and differ only in the low byte, 0xA1 to
        /// 0xA4, in this order: write error, read error, write OK, read OK.
        /// </summary>
        ER_WR = 0x5AA1,
        ER_RD = 0x5AA2,
        OK_WR = 0x5AA3,
        OK_RD = 0x5AA4,
        NFC_ACCESS_KEY = 0xA55A4567,
        
        FW_CONFIG_LEN =16,

        FW_CONFIG_KEY =0xA55A6789,

        /// <summary>
        /// 0x8000 is 32768.
        /// </summary>
        FW_MAX_LEN = 0x8000,
        NFC_ADDR_FFMCS =13,
        GPO_CONFIG_ADDR = 0x00,
     
        /// <summary>
        /// FLOAT_MASK_VAL 0x1FFF is (1 &lt;&lt; 13) - 1, the mask for the FLOAT_NBITS_VAL low bits,
        /// for example 0x2ABC &amp; 0x1FFF = 0x0ABC. FLOAT_MASK_UNIT (7) is a three-bit mask, and
        /// 13 + 3 bits total 16.
        /// </summary>
        FLOAT_NBITS_VAL = 13,
        FLOAT_MASK_UNIT = 7,
        FLOAT_MASK_VAL = 0x1FFF,

        /// <summary>
        /// Single-bit masks at bits 0, 1, 2, 3 and 7; bits 4 to 6 have no member here.
        /// </summary>
        MASK_BIT_DIMC = (1 << 0),
        MASK_BIT_COC = (1 << 1),
        MASK_BIT_OTPD = (1 << 2),
        MASK_BIT_OTPL = (1 << 3),
        MASK_BIT_ADP = (1 << 7),
        /// <summary>
        /// The DALI and DMX entries share the HID vendor ID 0x4cc and differ only in product ID,
        /// 0x802 versus 0x803. Only the PID separates the two.
        /// </summary>
        DALI_HID_PID = 0x802,
        DMX_HID_PID = 0x803,
        DALI_HID_VID = 0x4cc,
        DMX_HID_VID = 0x4cc,
        DLFW_DRV = 0x04cd,
        DLFW_NFC = 0x04ce,
    }


    /// <summary>
    /// Bits 0 through 9, one per function, so a device's set can be ORed into one ulong and each
    /// member tested with &amp;.
    /// </summary>
    public enum enum_mfun : ulong
    {
        M_OUTPUT_VOLT = (1 << 0),
        M_OUTPUT_CURRENT = (1 << 1),
        M_DRIVER_T = (1 << 2),
        M_LAMPS_T = (1 << 3),
        F_DALI_DIM = (1 << 4),
        F_DMX_DIM = (1 << 5),
        F_SIGNAL_DIM = (1 << 6),
        F_NB_DIM = (1 << 7),
        M_INPUT_POWER = (1 << 8),
        M_INPUT_VOLT = (1 << 9),


    }

    public enum enum_dimcurve : int
    {
        LOGISTIC = 0,
        LINEAR = 1,
    }
    /// <summary>
    /// The old numbering uses different values for the same names: old SIG 0, TIMING 1, NB 2, DALI
    /// 3, against new SIG 1, NB 2, DALI 4, TIMING 16. A direct cast changes the meaning. For
    /// example, old TIMING_DIM (1) cast to enum_dimtype reads as SIG_DIM.
    /// </summary>
    public enum enum_oldDimtype : int
    {
        SIG_DIM = 0,
        TIMING_DIM = 1,
        NB_DIM = 2,
        DALI_DIM = 3,
    }
    /// <summary>
    /// Base types are single bits, and each TIMING_ combination adds the TIMING_DIM bit: TIMING_SIG
    /// = 16 + 1 = 17, TIMING_NB = 18, TIMING_DALI = 20, TIMING_DMX = 24. So value &amp; 16 tests
    /// for timing, and value &amp; 15 (1 + 2 + 4 + 8) recovers the base type.
    /// </summary>
    public enum enum_dimtype : int
    {
        SIG_DIM = 1,
        NB_DIM = 2,
        DALI_DIM = 4,
        DMX_DIM = 8,
        TIMING_DIM = 16,
        TIMING_SIG = TIMING_DIM + SIG_DIM,
        TIMING_NB = TIMING_DIM + NB_DIM,
        TIMING_DALI = TIMING_DIM + DALI_DIM,
        TIMING_DMX = TIMING_DIM + DMX_DIM,
    }
    /// <summary>
    /// Flags start at bit 19, leaving bits 0 to 18 free. From bit 31 upward the shifts use 1ul. In
    /// int arithmetic, 1 &lt;&lt; 31 is negative and can't become a ulong constant, and 1 &lt;&lt;
    /// 32 wraps to 1 because an int shift uses only the low five bits of its count.
    /// </summary>
    public enum enum_jobs : ulong
    {
        AUTO_FIND_DRIVER =(1 << 19),
        AUTO_DALI_ADJ =(1 << 20),
        NFC_FIRST_SET = (1 <<21),
        RESET_DALI = (1 <<22),
        AUTO_TEST = (1 <<23),
        ALL_MODELS = (1 <<24),
        SET_SN = (1 <<25),
        UPDATE_FW = (1 <<26),
        AUTO_READ = (1 <<27),
        SET_IR2K = (1 <<28),
        

        MENU_NFC = (1 << 29),
        MENU_NTC = (1 << 30),
        
        MENU_NB_DIMMING = (1ul << 31),
        MENU_SIGNAL_DIMMING = (1ul << 32),
        MENU_TIMING_DIMMING = (1ul << 33),
        MENU_DALI_DIMMING = (1ul << 34),

        MENU_CONST_LUMEN = (1ul << 35),
        MENU_OVER_TEMP_PROTECT = (1UL << 36),
        MENU_ADJUST_VOLTS = (1UL << 37),
        MENU_ADJUST_CURRENT = (1UL << 38),
        MENU_SYSTEM = (1UL << 39),
        MENU_ADJUST_XXX = (1UL << 40),

        EDIT_DIMTYPE = (1UL << 41),
        EDIT_RATIO = (1UL << 42),
        EDIT_XH_SN = (1UL << 43),
        EDIT_OTP_DRIVER = (1UL << 44),
        EDIT_OTP_LAMPS = (1UL << 45),
        EDIT_TIMIMG_DIM = (1UL << 46),
        EDIT_SIGNAL_DIM = (1UL << 47),
        EDIT_NB_DIM = (1UL << 48),
        EDIT_CONST_LUMEN= (1UL << 49),

        ADJUST_OUTPUT_VOLTS = (1UL << 50),
        ADJUST_10V_VOLTS = (1UL << 51),
        ADJUST_OUTPUT_CURRENT = (1UL << 52),
        ADJUST_TEMP_DRIVER = (1UL << 53),
        ADJUST_TEMP_LAMPS = (1UL << 54),
        ADJUST_INPUT_POWER = (1UL << 55),
        /// <summary>
        /// ADJUST_INPUT_VOLT is bit 59, declared out of order after bit 55. Bits 56 to 58 belong to
        /// NFC_XXX, VER_DEBUG and VER_SERVICE, so every member still has its own bit up to 62, and
        /// bit 63 is unused.
        /// </summary>
        ADJUST_INPUT_VOLT = (1UL << 59),
        
        
        NFC_XXX = (1UL << 56),
        VER_DEBUG =(1UL <<57),
        VER_SERVICE =(1UL <<58),
        MENU_INPUT = (1UL<<60),
        MENU_UPDATE =(1UL<<61),
        ERASE_NVM_DATA = (1UL<<62),
    }

    /// <summary>
    /// Sequential values from 0 to 14. The first eleven name discovery steps, and 11 to 14 name the
    /// UPDATE_TX steps.
    /// </summary>
    internal enum discovery_state : int
    {
        DISCOVERY_IDLE = 0,
        DISCOVERY_START = 1,
        DISCOVERY_TERMINATE = 2,
        DISCOVERY_INITIALISE = 3,
        DISCOVERY_RESET_DTR = 4,
        DISCOVERY_STORE_DTR_AS_SHORT_ADDRESS = 5,
        DISCOVERY_REMOVE_FROM_GROUP = 6,
        DISCOVERY_SEARCH_ADDR = 7,
        DISCOVERY_PROGRAM_SHORT_ADDRESS = 8,
        DISCOVERY_GET_INFO = 9,
        DISCOVERY_STOP = 10,
        UPDATE_TX_SWI = 11,
        UPDATE_TX_RSWI = 12,
        UPDATE_TX_SWD = 13,
        UPDATE_TX_STOP = 14,
    }
    /// <summary>
    /// Reserved entries give every integer from 0 to 275 a member, so Enum.IsDefined is true for
    /// all of them and for 999. Values 0 to 255 fit in a byte. TERMINATE and the following entries
    /// start at 256, so a byte cast drops the ninth bit: INITIALISE (258) becomes 2, the value of
    /// DOWN.
    /// </summary>
    internal enum dali_cmd_number : int
    {
        DALI_CMD_OFF = 0,
        DALI_CMD_UP = 1,
        DALI_CMD_DOWN = 2,
        DALI_CMD_STEP_UP = 3,
        DALI_CMD_STEP_DOWN = 4,
        DALI_CMD_RECALL_MAX_LEVEL = 5,
        DALI_CMD_RECALL_MIN_LEVEL = 6,
        DALI_CMD_STEP_DOWN_AND_OFF = 7,
        DALI_CMD_ON_AND_STEP_UP = 8,
        DALI_CMD_ENABLE_DAPC_SEQUENCE = 9,
        DALI_CMD_RESERVED_10 = 10,
        DALI_CMD_RESERVED_11 = 11,
        DALI_CMD_RESERVED_12 = 12,
        DALI_CMD_RESERVED_13 = 13,
        DALI_CMD_RESERVED_14 = 14,
        DALI_CMD_RESERVED_15 = 15,
        /// <summary>
        /// Scene and group commands are a base plus the index: GO_TO_SCENE_n = 16 + n, so scene 5
        /// is 21. The same holds for STORE_THE_DTR_AS_SCENE (64 + n), REMOVE_FROM_SCENE (80 + n),
        /// ADD_TO_GROUP (96 + n), REMOVE_FROM_GROUP (112 + n) and QUERY_SCENE_LEVEL (176 + n).
        /// </summary>
        DALI_CMD_GO_TO_SCENE_0 = 16,
        DALI_CMD_GO_TO_SCENE_1 = 17,
        DALI_CMD_GO_TO_SCENE_2 = 18,
        DALI_CMD_GO_TO_SCENE_3 = 19,
        DALI_CMD_GO_TO_SCENE_4 = 20,
        DALI_CMD_GO_TO_SCENE_5 = 21,
        DALI_CMD_GO_TO_SCENE_6 = 22,
        DALI_CMD_GO_TO_SCENE_7 = 23,
        DALI_CMD_GO_TO_SCENE_8 = 24,
        DALI_CMD_GO_TO_SCENE_9 = 25,
        DALI_CMD_GO_TO_SCENE_10 = 26,
        DALI_CMD_GO_TO_SCENE_11 = 27,
        DALI_CMD_GO_TO_SCENE_12 = 28,
        DALI_CMD_GO_TO_SCENE_13 = 29,
        DALI_CMD_GO_TO_SCENE_14 = 30,
        DALI_CMD_GO_TO_SCENE_15 = 31,
        DALI_CMD_RESET = 32,
        DALI_CMD_STORE_ACTUAL_LEVEL_IN_THE_DTR = 33,
        DALI_CMD_RESERVED_34 = 34,
        DALI_CMD_RESERVED_35 = 35,
        DALI_CMD_RESERVED_36 = 36,
        DALI_CMD_RESERVED_37 = 37,
        DALI_CMD_RESERVED_38 = 38,
        DALI_CMD_RESERVED_39 = 39,
        DALI_CMD_RESERVED_40 = 40,
        DALI_CMD_RESERVED_41 = 41,
        DALI_CMD_STORE_THE_DTR_AS_MAX_LEVEL = 42,
        DALI_CMD_STORE_THE_DTR_AS_MIN_LEVEL = 43,
        DALI_CMD_STORE_THE_DTR_AS_SYSTEM_FAILURE_LEVEL = 44,
        DALI_CMD_STORE_THE_DTR_AS_POWER_ON_LEVEL = 45,
        DALI_CMD_STORE_THE_DTR_AS_FADE_TIME = 46,
        DALI_CMD_STORE_THE_DTR_AS_FADE_RATE = 47,
        DALI_CMD_RESERVED_48 = 48,
        DALI_CMD_RESERVED_49 = 49,
        DALI_CMD_RESERVED_50 = 50,
        DALI_CMD_RESERVED_51 = 51,
        DALI_CMD_RESERVED_52 = 52,
        DALI_CMD_RESERVED_53 = 53,
        DALI_CMD_RESERVED_54 = 54,
        DALI_CMD_RESERVED_55 = 55,
        DALI_CMD_RESERVED_56 = 56,
        DALI_CMD_RESERVED_57 = 57,
        DALI_CMD_RESERVED_58 = 58,
        DALI_CMD_RESERVED_59 = 59,
        DALI_CMD_RESERVED_60 = 60,
        DALI_CMD_RESERVED_61 = 61,
        DALI_CMD_RESERVED_62 = 62,
        DALI_CMD_RESERVED_63 = 63,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_0 = 64,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_1 = 65,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_2 = 66,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_3 = 67,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_4 = 68,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_5 = 69,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_6 = 70,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_7 = 71,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_8 = 72,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_9 = 73,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_10 = 74,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_11 = 75,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_12 = 76,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_13 = 77,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_14 = 78,
        DALI_CMD_STORE_THE_DTR_AS_SCENE_15 = 79,
        DALI_CMD_REMOVE_FROM_SCENE_0 = 80,
        DALI_CMD_REMOVE_FROM_SCENE_1 = 81,
        DALI_CMD_REMOVE_FROM_SCENE_2 = 82,
        DALI_CMD_REMOVE_FROM_SCENE_3 = 83,
        DALI_CMD_REMOVE_FROM_SCENE_4 = 84,
        DALI_CMD_REMOVE_FROM_SCENE_5 = 85,
        DALI_CMD_REMOVE_FROM_SCENE_6 = 86,
        DALI_CMD_REMOVE_FROM_SCENE_7 = 87,
        DALI_CMD_REMOVE_FROM_SCENE_8 = 88,
        DALI_CMD_REMOVE_FROM_SCENE_9 = 89,
        DALI_CMD_REMOVE_FROM_SCENE_10 = 90,
        DALI_CMD_REMOVE_FROM_SCENE_11 = 91,
        DALI_CMD_REMOVE_FROM_SCENE_12 = 92,
        DALI_CMD_REMOVE_FROM_SCENE_13 = 93,
        DALI_CMD_REMOVE_FROM_SCENE_14 = 94,
        DALI_CMD_REMOVE_FROM_SCENE_15 = 95,
        DALI_CMD_ADD_TO_GROUP_0 = 96,
        DALI_CMD_ADD_TO_GROUP_1 = 97,
        DALI_CMD_ADD_TO_GROUP_2 = 98,
        DALI_CMD_ADD_TO_GROUP_3 = 99,
        DALI_CMD_ADD_TO_GROUP_4 = 100,
        DALI_CMD_ADD_TO_GROUP_5 = 101,
        DALI_CMD_ADD_TO_GROUP_6 = 102,
        DALI_CMD_ADD_TO_GROUP_7 = 103,
        DALI_CMD_ADD_TO_GROUP_8 = 104,
        DALI_CMD_ADD_TO_GROUP_9 = 105,
        DALI_CMD_ADD_TO_GROUP_10 = 106,
        DALI_CMD_ADD_TO_GROUP_11 = 107,
        DALI_CMD_ADD_TO_GROUP_12 = 108,
        DALI_CMD_ADD_TO_GROUP_13 = 109,
        DALI_CMD_ADD_TO_GROUP_14 = 110,
        DALI_CMD_ADD_TO_GROUP_15 = 111,
        DALI_CMD_REMOVE_FROM_GROUP_0 = 112,
        DALI_CMD_REMOVE_FROM_GROUP_1 = 113,
        DALI_CMD_REMOVE_FROM_GROUP_2 = 114,
        DALI_CMD_REMOVE_FROM_GROUP_3 = 115,
        DALI_CMD_REMOVE_FROM_GROUP_4 = 116,
        DALI_CMD_REMOVE_FROM_GROUP_5 = 117,
        DALI_CMD_REMOVE_FROM_GROUP_6 = 118,
        DALI_CMD_REMOVE_FROM_GROUP_7 = 119,
        DALI_CMD_REMOVE_FROM_GROUP_8 = 120,
        DALI_CMD_REMOVE_FROM_GROUP_9 = 121,
        DALI_CMD_REMOVE_FROM_GROUP_10 = 122,
        DALI_CMD_REMOVE_FROM_GROUP_11 = 123,
        DALI_CMD_REMOVE_FROM_GROUP_12 = 124,
        DALI_CMD_REMOVE_FROM_GROUP_13 = 125,
        DALI_CMD_REMOVE_FROM_GROUP_14 = 126,
        DALI_CMD_REMOVE_FROM_GROUP_15 = 127,
        DALI_CMD_STORE_DTR_AS_SHORT_ADDRESS = 128,
        DALI_CMD_ENABLE_WRITE_MEMORY = 129,
        DALI_CMD_RESERVED_130 = 130,
        DALI_CMD_RESERVED_131 = 131,
        DALI_CMD_RESERVED_132 = 132,
        DALI_CMD_RESERVED_133 = 133,
        DALI_CMD_RESERVED_134 = 134,
        DALI_CMD_RESERVED_135 = 135,
        DALI_CMD_RESERVED_136 = 136,
        DALI_CMD_RESERVED_137 = 137,
        DALI_CMD_RESERVED_138 = 138,
        DALI_CMD_RESERVED_139 = 139,
        DALI_CMD_RESERVED_140 = 140,
        DALI_CMD_RESERVED_141 = 141,
        DALI_CMD_RESERVED_142 = 142,
        DALI_CMD_RESERVED_143 = 143,
        DALI_CMD_QUERY_STATUS = 144,
        DALI_CMD_QUERY_CONTROL_GEAR = 145,
        DALI_CMD_QUERY_LAMP_FAILURE = 146,
        DALI_CMD_QUERY_LAMP_POWER_ON = 147,
        DALI_CMD_QUERY_LIMIT_ERROR = 148,
        DALI_CMD_QUERY_RESET_STATE = 149,
        DALI_CMD_QUERY_MISSING_SHORT_ADDRESS = 150,
        DALI_CMD_QUERY_VERSION_NUMBER = 151,
        DALI_CMD_QUERY_CONTENT_DTR = 152,
        DALI_CMD_QUERY_DEVICE_TYPE = 153,
        DALI_CMD_QUERY_PHYSICAL_MINIMUM_LEVEL = 154,
        DALI_CMD_QUERY_POWER_FAILURE = 155,
        DALI_CMD_QUERY_CONTENT_DTR1 = 156,
        DALI_CMD_QUERY_CONTENT_DTR2 = 157,
        DALI_CMD_RESERVED_158 = 158,
        DALI_CMD_RESERVED_159 = 159,
        DALI_CMD_QUERY_ACTUAL_LEVEL = 160,
        DALI_CMD_QUERY_MAX_LEVEL = 161,
        DALI_CMD_QUERY_MIN_LEVEL = 162,
        DALI_CMD_QUERY_POWER_ON_LEVEL = 163,
        DALI_CMD_QUERY_SYSTEM_FAILURE_LEVEL = 164,
        DALI_CMD_QUERY_FADE_TIME_FADE_RATE = 165,
        DALI_CMD_RESERVED_166 = 166,
        DALI_CMD_RESERVED_167 = 167,
        DALI_CMD_RESERVED_168 = 168,
        DALI_CMD_RESERVED_169 = 169,
        DALI_CMD_RESERVED_170 = 170,
        DALI_CMD_RESERVED_171 = 171,
        DALI_CMD_RESERVED_172 = 172,
        DALI_CMD_RESERVED_173 = 173,
        DALI_CMD_RESERVED_174 = 174,
        DALI_CMD_RESERVED_175 = 175,
        DALI_CMD_QUERY_SCENE_LEVEL_0 = 176,
        DALI_CMD_QUERY_SCENE_LEVEL_1 = 177,
        DALI_CMD_QUERY_SCENE_LEVEL_2 = 178,
        DALI_CMD_QUERY_SCENE_LEVEL_3 = 179,
        DALI_CMD_QUERY_SCENE_LEVEL_4 = 180,
        DALI_CMD_QUERY_SCENE_LEVEL_5 = 181,
        DALI_CMD_QUERY_SCENE_LEVEL_6 = 182,
        DALI_CMD_QUERY_SCENE_LEVEL_7 = 183,
        DALI_CMD_QUERY_SCENE_LEVEL_8 = 184,
        DALI_CMD_QUERY_SCENE_LEVEL_9 = 185,
        DALI_CMD_QUERY_SCENE_LEVEL_10 = 186,
        DALI_CMD_QUERY_SCENE_LEVEL_11 = 187,
        DALI_CMD_QUERY_SCENE_LEVEL_12 = 188,
        DALI_CMD_QUERY_SCENE_LEVEL_13 = 189,
        DALI_CMD_QUERY_SCENE_LEVEL_14 = 190,
        DALI_CMD_QUERY_SCENE_LEVEL_15 = 191,
        DALI_CMD_QUERY_GROUPS_0_7 = 192,
        DALI_CMD_QUERY_GROUPS_8_15 = 193,
        DALI_CMD_QUERY_RANDOM_ADDRESS_H = 194,
        DALI_CMD_QUERY_RANDOM_ADDRESS_M = 195,
        DALI_CMD_QUERY_RANDOM_ADDRESS_L = 196,
        DALI_CMD_READ_MEMORY_LOCATION = 197,
        DALI_CMD_RESERVED_198 = 198,
        DALI_CMD_RESERVED_199 = 199,
        DALI_CMD_RESERVED_200 = 200,
        DALI_CMD_RESERVED_201 = 201,
        DALI_CMD_RESERVED_202 = 202,
        DALI_CMD_RESERVED_203 = 203,
        DALI_CMD_RESERVED_204 = 204,
        DALI_CMD_RESERVED_205 = 205,
        DALI_CMD_RESERVED_206 = 206,
        DALI_CMD_RESERVED_207 = 207,
        DALI_CMD_RESERVED_208 = 208,
        DALI_CMD_RESERVED_209 = 209,
        DALI_CMD_RESERVED_210 = 210,
        DALI_CMD_RESERVED_211 = 211,
        DALI_CMD_RESERVED_212 = 212,
        DALI_CMD_RESERVED_213 = 213,
        DALI_CMD_RESERVED_214 = 214,
        DALI_CMD_RESERVED_215 = 215,
        DALI_CMD_RESERVED_216 = 216,
        DALI_CMD_RESERVED_217 = 217,
        DALI_CMD_RESERVED_218 = 218,
        DALI_CMD_RESERVED_219 = 219,
        DALI_CMD_RESERVED_220 = 220,
        DALI_CMD_RESERVED_221 = 221,
        DALI_CMD_RESERVED_222 = 222,
        DALI_CMD_RESERVED_223 = 223,
        DALI_CMD_APP_EXTENDED_224 = 224,
        DALI_CMD_APP_EXTENDED_225 = 225,
        DALI_CMD_APP_EXTENDED_226 = 226,
        DALI_CMD_APP_EXTENDED_227 = 227,
        DALI_CMD_APP_EXTENDED_228 = 228,
        DALI_CMD_APP_EXTENDED_229 = 229,
        DALI_CMD_APP_EXTENDED_230 = 230,
        DALI_CMD_APP_EXTENDED_231 = 231,
        DALI_CMD_APP_EXTENDED_232 = 232,
        DALI_CMD_APP_EXTENDED_233 = 233,
        DALI_CMD_APP_EXTENDED_234 = 234,
        DALI_CMD_APP_EXTENDED_235 = 235,
        DALI_CMD_APP_EXTENDED_236 = 236,
        DALI_CMD_APP_EXTENDED_237 = 237,
        DALI_CMD_APP_EXTENDED_238 = 238,
        DALI_CMD_APP_EXTENDED_239 = 239,
        DALI_CMD_APP_EXTENDED_240 = 240,
        DALI_CMD_APP_EXTENDED_241 = 241,
        DALI_CMD_APP_EXTENDED_242 = 242,
        DALI_CMD_APP_EXTENDED_243 = 243,
        DALI_CMD_APP_EXTENDED_244 = 244,
        DALI_CMD_APP_EXTENDED_245 = 245,
        DALI_CMD_APP_EXTENDED_246 = 246,
        DALI_CMD_APP_EXTENDED_247 = 247,
        DALI_CMD_APP_EXTENDED_248 = 248,
        DALI_CMD_APP_EXTENDED_249 = 249,
        DALI_CMD_APP_EXTENDED_250 = 250,
        DALI_CMD_APP_EXTENDED_251 = 251,
        DALI_CMD_APP_EXTENDED_252 = 252,
        DALI_CMD_APP_EXTENDED_253 = 253,
        DALI_CMD_APP_EXTENDED_254 = 254,
        DALI_CMD_QUERY_EXTENDED_VERSION_NUM = 255,
        /// <summary>
        /// Entries from 256 upward need int storage; DALI_CMD_NO_COMMAND (999) lies outside both
        /// the byte range and this block.
        /// </summary>
        DALI_CMD_TERMINATE = 256,
        DALI_CMD_DATA_TRANSFER_REGISTER_DTR = 257,
        DALI_CMD_INITIALISE = 258,
        DALI_CMD_RANDOMISE = 259,
        DALI_CMD_COMPARE = 260,
        DALI_CMD_WITHDRAW = 261,
        DALI_CMD_RESERVED_262 = 262,
        DALI_CMD_RESERVED_263 = 263,
        DALI_CMD_SEARCH_ADDR_H = 264,
        DALI_CMD_SEARCH_ADDR_M = 265,
        DALI_CMD_SEARCH_ADDR_L = 266,
        DALI_CMD_PROGRAM_SHORT_ADDRESS = 267,
        DALI_CMD_VERIFY_SHORT_ADDRESS = 268,
        DALI_CMD_QUERY_SHORT_ADDRESS = 269,
        DALI_CMD_PHYSICAL_SELECTION = 270,
        DALI_CMD_RESERVED_271 = 271,
        DALI_CMD_ENABLE_DEVICE_TYPE_X = 272,
        DALI_CMD_DATA_TRANSFER_REGISTER_1 = 273,
        DALI_CMD_DATA_TRANSFER_REGISTER_2 = 274,
        DALI_CMD_WRITE_MEMORY_LOCATION = 275,
        DALI_CMD_NO_COMMAND = 999,
    }

    /// <summary>
    /// Offsets and lengths within one buffer of BUF_MAX_LEN_NFC units, split into a receive area
    /// and a transmit area.
    /// </summary>
    public enum nfc_map : int
    {
        BUF_MAX_LEN_NFC = 512,
        RX_MAX_LEN_NFC =288,
        /// <summary>
        /// 512 − 288 = 224, so the receive and transmit areas together fill the buffer exactly.
        /// </summary>
        TX_MAX_LEN_NFC = BUF_MAX_LEN_NFC - RX_MAX_LEN_NFC, 
        RX_NFC_HEADER_ADDR = 0,
        NFC_HEADER_LEN = 0, 
        /// <summary>
        /// With a zero-length header, this is 0 + 0 = 0, so receive data starts at the very
        /// beginning of the buffer.
        /// </summary>
        RX_NFC_DATA_ADDR = RX_NFC_HEADER_ADDR + NFC_HEADER_LEN, 
        NFC_DATA_LEN = 72,
        /// <summary>
        /// 72 equals NFC_DATA_LEN, so the transmit header starts directly after receive data at
        /// offsets 0 to 71. The transmit data offset is the same 72.
        /// </summary>
        TX_NFC_HEADER_ADDR = 72,
        TX_NFC_DATA_ADDR = TX_NFC_HEADER_ADDR,
    }
    /// <summary>
    /// Labels of the DMX/RDM adapter's 0x7e ... 0xe7 frames.
    /// </summary>
    public enum LABEL_MSG : byte
    {
        LABEL_REC_DMX_PACKET = 5,
        LABEL_SEND_RDM_PACKET_REQ = 7,
        LABEL_REC_DMX_PACKET_ON_CHANGE = 8,
        LABEL_SEND_RDM_DISCOVERY_REQ = 11,
        LABEL_ASCII_REQ = 12,
    }
    /// <summary>
    /// Implicit values: TIMER_DISCOVERY_START is 0 and TIMER_DISCOVERY_CONTINU is 1.
    /// </summary>
    public enum app_timer_mode
    {
        TIMER_DISCOVERY_START,
        TIMER_DISCOVERY_CONTINU,
    }
    /// <summary>
    /// Bit flags of MyRdmDrv.sta.
    /// </summary>
    public enum DRV_STATE : uint
    {
        DRV_IN_LINE = (1 << 0),
        DRV_IS_NEW = (1 << 1),
        DRV_IS_OLD = (1 << 2),
        DRV_NO_EEPROM = (1 << 3),
    }
    /// <summary>
    /// Implicit values 0 and 1, in declaration order.
    /// </summary>
    public enum DlfwType
    {
        DLFW_DRIVER,
        DLFW_READER,
    }
    /// <summary>
    /// Steps of MyDlfw's bootloader state machine.
    /// </summary>
    public enum DlfwSta
    {
        STA_INIT,
        STA_CONNECT,
        STA_SYNC_PACKNO1,
        STA_READ_VERSION,
        STA_READ_DEVICE_ID,
        STA_READ_CONFIG,
        STA_SYNC_PACKNO2,
        STA_ERASE_ALL,
        STA_WRITE_CONFIG,
        STA_TX_FIRST_APROM,
        STA_TX_NEXT_APROM,
        STA_TX_LAST_APROM,
        STA_RUN_APROM,
        STA_OK,
        STA_ERROR,
    }
    /// <summary>
    /// Commands of the ATE link (MyATES); the values are the bits runATECmd tests.
    /// </summary>
    public enum cmdDir : int
    {
        CMD_ADJIM = 2,
        CMD_ADJVM = 4,
        CMD_ADJPWM = 8,
        CMD_SETPARA = 16,
        CMD_OUT = 32,
        CMD_READPARA = 64,
        CMD_SETMODE = 128,
        CMD_DCPWM = 256,
    }
}
