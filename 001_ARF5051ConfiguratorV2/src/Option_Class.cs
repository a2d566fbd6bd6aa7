/*
 * Keeps three folder paths in static properties, so a value set through any Option_Class instance
 * is what every other instance and every static reader sees.
 */
namespace VallaZa
{
    using System.Windows;
    using System.Windows.Controls;

    public class Option_Class
    {
        public static string RemoteDescriptionFolder    { get; private set; }
        public static string ARF50SystemFolder          { get; private set; }
        public static string FirmwareFolder             { get; private set; }
                                    
        /// <summary>
        /// The constructor does nothing; an instance only gives access to the setters, and each
        /// setter overwrites the shared static value, null included.
        /// </summary>
        public Option_Class() { }

        public void Set_RemoteDescriptionFolder(string Remote_Description_Folder)
        {   RemoteDescriptionFolder = Remote_Description_Folder; }

        public void Set_ARF50SystemFolder(string ARF50System_Folder)
        {   ARF50SystemFolder = ARF50System_Folder ; }

        public void Set_FirmwareFolder(string Firmware_Folder)
        {   FirmwareFolder = Firmware_Folder;  }
    }
}
