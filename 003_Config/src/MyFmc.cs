using System;

namespace Config
{
    /// <summary>
    /// Mode bytes sent by bt_moso_Click and bt_user_Click through set_reset_data.
    /// </summary>
    class MyFmc
    {
        /// <summary>
        /// MTO mode.
        /// </summary>
        public int modPriority = 64;

        /// <summary>
        /// USER mode.
        /// </summary>
        public int modProgram = 128;
    }
}
