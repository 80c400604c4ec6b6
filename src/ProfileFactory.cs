using System.IO;

namespace SimpleWifi
{
    /// <summary>
    /// The profile templates in ProfileXML/; {0} is the network name.
    /// </summary>
    public static class ProfileFactory
    {
        public static string GetTemplate(string name)
        {
            return ReadTemplate("ProfileXML", name);
        }

        internal static string ReadTemplate(string folder, string name)
        {
            using (var reader = new StreamReader(typeof(ProfileFactory).Assembly.GetManifestResourceStream($"SimpleWifi.{folder}.{name}.xml")))
                return reader.ReadToEnd();
        }
    }
}
