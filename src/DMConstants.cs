/*
 * Holds shared option lists for pick and filter choices, and maps one-line device display names to
 * PanelType values. Most lists start with "<All>" as their first entry. OneLineNames and
 * ConvertPanelString use the same strings, and OneLineDeviceCount checks a name against
 * OneLineNames before converting it.
 */
namespace brarotro
{
    /// <summary>
    /// Summary description for DMConstants.
    /// </summary>
    public class DMConstants
    {
        /// <summary>
        /// Public static and writable, so one value is shared by every caller; it starts as true.
        /// </summary>
        public static bool m_bOverwrite = true;
        // If we ever change the values below, we need to series of searches and replacements because
        // these constants are repeated in the code below.
        public static string[] NeutralList = 
           new string[]{"<All>", "50%", "100%", "133%", "200%", "NONE"};
        /// <summary>
        /// Bus ratings are kept as strings, so they sort and compare as text wherever these lists
        /// are used directly.
        /// </summary>
        public static string[] BusList = 
           new string[]{"<All>", "60", "100", "125", "200", "225", "250", "400", "600", "800", "1000", "1200", "1600", "2000", "2500", "3000","4000"};
        public static string[] MainDisconnectList =
           new string[]{"<All>", "Main Lugs Only", "Breaker", "Fused Switch"};
        public static string[] MountingList =
           new string[]{"<All>","FLUSH", "SURFACE", "RECESSED", "FLOOR"};
        public static string[] TSList =
           new string[]{"<All>","Automatic Transfer Switch", "Manual Transfer Switch"};
        public static string[] BreakerTypeList =
           new string[]{"<All>","Enclosed Breaker", "Disconnect", "Fused Disconnect"}; 
        /// <summary>
        /// Unlike most lists here, this has no "&lt;All&gt;" entry, so index 0 is the real size "0"
        /// rather than a wildcard.
        /// </summary>
        public static string[] MCCStarterSizeList =
           new string[]{"0","1", "2", "3", "4", "5", "6", "7"};
        public static string[] VoltsList =
           new string[]{"<All>","208Y/120V 3P 4W","480Y/277V 3P 4W","240/120V 2P 3W","120V 1P 2W","240V 3P 3W","240/120V 3P 4W","208/120V 2P 3W","208V 2P 2W","208V 3P 3W","480V 2P 2W","480V 3P 3W","575V 3P 3W"}; 
           /// <summary>
           /// kVA values stay strings so decimal ratings such as "37.5" and "112.5" keep their
           /// exact text.
           /// </summary>
           public static string[] XFMRKvaList =
           new string[]{"<All>","10", "15", "25", "30", "37.5", "45", "50", "75", "100", "112.5", "150", "225", "300", "500", "750","1000", "1500", "2000", "2500", "3000", "5000"}; 
        public static string[] YesNoList =
           new string[]{"<All>","Yes", "No"};
        public static string[] LugsList =
           new string[]{"<All>","STANDARD","DOUBLE","FEEDTHRU"};
        /// <summary>
        /// Has no "&lt;All&gt;" entry, and each string must match a test in ConvertPanelString
        /// exactly or it maps to Panel.
        /// </summary>
        public static string[] OneLineNames =
           new string[]{"Panel", "Switchboard", "Transformer", "Wireway", "Bus Gutter / Bus Duct", "Enclosed Breaker / Disconnect", "UPS", "Transfer Switch", "Motor Control Center","Generator"};
        public static string[] LoadTypes =
           new string[]{"<All>", "Lighting", "Largest Motor", "Motor", "Receptacle", "Continuous", "Heating", "Noncontinuous", "Kitchen", "Diverse"};
        /// <summary>
        /// Uses exact, case-sensitive comparison. Any unmatched input, including "&lt;All&gt;" or a
        /// different case, falls through to PanelType.Panel, so it returns the same value as
        /// "Panel". For example, "Transformer" gives PanelType.XFMR.
        /// </summary>
        public static PanelType ConvertPanelString(string sPanel)
        {
            if(sPanel == "Panel")
                return PanelType.Panel;
            if(sPanel == "Switchboard")
                return PanelType.Switchboard;
            if(sPanel == "Transformer")
                return PanelType.XFMR;
            if(sPanel == "Wireway")
                return PanelType.Wireway;
            if(sPanel == "Bus Gutter / Bus Duct")
                return PanelType.BusGutter;
            if(sPanel == "Enclosed Breaker / Disconnect")
                return PanelType.Breaker;
            if(sPanel == "UPS")
                return PanelType.UPS;
            if(sPanel == "Transfer Switch")
                return PanelType.TS;
            if(sPanel == "Generator")
                return PanelType.Generator;
            if(sPanel == "Motor Control Center")
                return PanelType.MCC;
            return PanelType.Panel;
        }
    }
}
