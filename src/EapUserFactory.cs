namespace SimpleWifi
{
    /// <summary>
    /// The EAP user templates in EapUserXML/; {0} is the user name, {1} the password.
    /// </summary>
    public static class EapUserFactory
    {
        public static string GetTemplate(string name)
        {
            return ProfileFactory.ReadTemplate("EapUserXML", name);
        }
    }
}
