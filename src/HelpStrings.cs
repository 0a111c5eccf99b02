/*
 * Holds fixed help texts for the utility's commands and settings: saving and loading settings
 * files, identifying and listing instruments, factory reset, screen capture, audio source and
 * sample rate, and Bluetooth naming, calling, pairing, volume, audio state and role options. Most
 * texts state an option's accepted values or range.
 */
namespace bqcutil
{
    /// <summary>
    /// Every member is a const string, so its value is compiled into each use site, and editing a
    /// text takes effect once the code that uses it is rebuilt.
    /// </summary>
    internal class HelpStrings
    {
        public const string SaveFileHelpString = "Save settings into [filename]";
        public const string LoadFileHelpString = "Load settings from [filename]";
        public const string IdentifyHelpString = "Identifies connected instruments";
        public const string ListHelpString = "List current instrument settings";
        public const string RestoreHelpString = "Restore factory default settings";
        public const string SaveDefaultsHelpString = "Save current settings as power on defaults";
        public const string ScreenCaptureHelpString = "[filename] to save screen bitmap into";
        public const string RoleFsFrequencyHelpString = "Sampling frequency (Hz)";
        public const string AudioSourceHelpString = "Audio source [USB|SPDIF]";
        public const string BluetoothTerminalModeHelpString = "Connect to Bluetooth terminal";
        public const string BluetoothFileHelpString = "Configure Bluetooth from [filename]";
        public const string BluetoothNameHelpString = "Bluetooth friendly name";
        public const string BtRoleHelpString = "Read-only. Get the role of the instrument. SINK=(A2DP sink, HFP-HF)";
        public const string BluetoothAddressHelpString = "Bluetooth address of selected instrument";
        public const string DisconnectHelpString = "Closes all connections and makes instrument discoverable";
        public const string ProfileCodecHelpString = "[HFP;NARROW_BAND|WIDE_BAND]";
        /// <summary>
        /// A valid address has six two-character groups joined by five colons, 17 characters in
        /// all, for example 00:11:22:33:44:55.
        /// </summary>
        public const string CallHelpString = "Call [<friendly name> or <bt address>];[A2DP|HFP]. The friendly name must be surrounded with quotes if the name contains spaces.  The bt address must be formatted as xx:xx:xx:xx:xx:xx.";
        public const string ListConnectionsHelpString = "List open Bluetooth connections";
        /// <summary>
        /// The range is inclusive, so 1 and 48 seconds are both stated as accepted.
        /// </summary>
        public const string QueryHelpString = "Search for Bluetooth devices for [1-48] seconds";
        public const string BluetoothUpdateHelpString = "Update bluetooth firmware";
        public const string GetPairedDevicesListHelpString = "Lists the currently paired devices";
        public const string ClearPairedDevicesListHelpString = "Clears the paired devices list";
        public const string A2dpAudioStateHelpString = "[ON|OFF] Set the a2dp audio state";
        public const string HfpAudioStateHelpString = "[ON|OFF] Set the hfp audio state";
        public const string BluetoothResetHelpString = "Reset Bluetooth radio";
        /// <summary>
        /// This name and the next one lack the HelpString suffix their neighbours use, so any
        /// reference must spell them exactly as declared.
        /// </summary>
        public const string RearPanelSampleRate = "Rear panel sample rate [44100, 48000] Hz";
        public const string BluetoothCommandTimeout = "Bluetooth command timeout [0-120] Seconds";
        public const string AvrcpVolumeHelpString = "Avrcp absolute volume value [0-15]";
        public const string HfpVolumeHelpString = "Hfp volume value [0-15]";
        public const string ManInTheMiddleHelpString = "ManInTheMiddle security required [ON|OFF]";
        public const string PairPinHelpString = "Pin to be used for pairing [nnnn].  Must be 4 decimal digits.";
        public const string LinkKeyHelpString = "Get the link key for <bt address>.";
        /// <summary>
        /// Higher values mean a stronger signal, so -127 is the floor that marks a lost link.
        /// </summary>
        public const string RssiLevelHelpString = "Get the current RSSI level for the current connection. RSSI values range from 20(max) to -127(disconnected).";
        public const string HfpScoRoleHelpString = "Desired Hfp SCO/eSSO timing role. [MASTER|SLAVE]";
    }
}
