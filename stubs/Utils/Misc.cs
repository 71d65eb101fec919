// Stand-in for the maker's Utils.Misc: the program's folder, the settings file's path kept in the
// registry (under HKEY_CURRENT_USER, which Mono keeps itself), and the file serializer that
// Options derives from.
using System;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;

namespace Utils.Misc
{
    public static class ApplicationPath
    {
        public static string CommandPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); }
        }
    }

    public static class RegistryManager
    {
        private const string KEY = @"Software\PhoenixDLL";
        private const string VALUE = "Option";

        /// <summary>
        /// The settings file's path; Options.srz beside the program while the value is unset.
        /// </summary>
        public static string Option
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY))
                    return (string)key.GetValue(VALUE, DefaultOption);
            }
        }

        /// <summary>
        /// Sets the value to Options.srz beside the program.
        /// </summary>
        public static void ProcessRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY))
                key.SetValue(VALUE, DefaultOption);
        }

        private static string DefaultOption
        {
            get { return ApplicationPath.CommandPath + "\\Options.srz"; }
        }
    }

    [Serializable]
    public class Serializer
    {
        private string vFilePath;

        public Serializer(string _FilePath)
        {
            vFilePath = _FilePath;
        }

        public void Serialize(object _Object)
        {
            using (FileStream stream = new FileStream(vFilePath, FileMode.Create))
                Formatter().Serialize(stream, _Object);
        }

        /// <summary>
        /// Throws FileNotFoundException when no file is at the path.
        /// </summary>
        public static object Deserialize(string _FilePath)
        {
            using (FileStream stream = new FileStream(_FilePath, FileMode.Open))
                return Formatter().Deserialize(stream);
        }

        /// <summary>
        /// Mono's PrinterSettings is not serializable: only its printer's name is kept.
        /// </summary>
        private static BinaryFormatter Formatter()
        {
            SurrogateSelector selector = new SurrogateSelector();
            selector.AddSurrogate(typeof(PrinterSettings), new StreamingContext(StreamingContextStates.All), new PrinterSettingsSurrogate());
            return new BinaryFormatter { SurrogateSelector = selector };
        }

        private class PrinterSettingsSurrogate : ISerializationSurrogate
        {
            public void GetObjectData(object _Object, SerializationInfo _Info, StreamingContext _Context)
            {
                _Info.AddValue("PrinterName", ((PrinterSettings)_Object).PrinterName);
            }

            public object SetObjectData(object _Object, SerializationInfo _Info, StreamingContext _Context, ISurrogateSelector _Selector)
            {
                PrinterSettings settings = new PrinterSettings();
                string name = _Info.GetString("PrinterName");
                if (!string.IsNullOrEmpty(name) && name != settings.PrinterName)
                    settings.PrinterName = name;
                return settings;
            }
        }
    }
}
