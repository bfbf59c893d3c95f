using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;

namespace LorbeRen
{
    /// <summary>
    /// The window's URL and phone filter lists, read from UrlFilters.txt and PhoneFilters.txt in the
    /// program's folder (one entry a line) when they exist.
    /// </summary>
    public class Settings
    {
        public List<string> UrlFilters = new List<string>();
        public List<string> PhoneFilters = new List<string>();

        public void LoadUrlFitlers()
        {
            UrlFilters = ReadList("UrlFilters.txt");
        }

        public void LoadPhoneFitlers()
        {
            PhoneFilters = ReadList("PhoneFilters.txt");
        }

        private static List<string> ReadList(string name)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0).ToList() : new List<string>();
        }
    }

    public class PhoneFilters
    {
    }

    public class RegexUtilities
    {
        /// <summary>
        /// True for an address with one '@', a local part and a domain with a dot, as MailAddress
        /// parses it unchanged.
        /// </summary>
        public bool IsValidEmail(string email)
        {
            try
            {
                return email.IndexOf('@') > 0 && email.IndexOf('@') == email.LastIndexOf('@') && email.Substring(email.IndexOf('@')).Contains(".") && new MailAddress(email).Address == email;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}

namespace LeadTreasure
{
    public static class Utils
    {
        /// <summary>
        /// The characters of an AIM screen name, for a regex character class.
        /// </summary>
        public const string validchars = "\\w.@-";
    }
}
