/*
 * Works on path strings purely by splitting on "." and "\\", with no file system access, so only a
 * backslash counts as a folder separator and results depend on the text alone. GetFilename strips
 * the extension through GetFullPathWithoutExtension and then keeps the last backslash segment, so
 * "C:\x\list.v2.xml" gives "list.v2". Every method calls Contains on its argument first, so a null
 * name throws NullReferenceException.
 */
using System;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public class FilenameHelper
    {
        /// <summary>
        /// Returns the text after the last dot anywhere in the string, or "" when there is none;
        /// "a.b.txt" gives "txt", and "name." gives "" because the final split part is empty.
        /// </summary>
        public static string GetExtension(string Filename)
        {
            string sRetVal = "";
            string sName = Filename;

            if (sName.Contains("."))
            {
                string[] arrParts = sName.Split(new string[] { "." }, StringSplitOptions.None);
                return arrParts[arrParts.Length - 1];
            }

            return sRetVal;
        }

        /// <summary>
        /// Drops only the text after the last dot, rejoining earlier parts with ".";
        /// "C:\x\list.v2.xml" gives "C:\x\list.v2", ".\list.xml" gives ".\list" and "a..b" gives "a.".
        /// </summary>
        public static string GetFullPathWithoutExtension(string Filename)
        {
            string sRetVal = Filename;
            string sName = Filename;
            if (sName.Contains("."))
            {
                sRetVal = "";
                string[] arrParts = sName.Split(new string[] { "." }, StringSplitOptions.None);
                for (int i = 0; i < arrParts.Length - 1; i++)
                {
                    if (i > 0)
                    {
                        sRetVal += ".";
                    }
                    sRetVal += arrParts[i];
                }
            }
            return sRetVal;
        }

        public static string GetFilename(string Filename)
        {
            string sRetVal = "";
            string sName = GetFullPathWithoutExtension(Filename);

            if (sName.Contains("\\"))
            {
                string[] arrParts = sName.Split(new string[] { "\\" }, StringSplitOptions.None);
                return arrParts[arrParts.Length - 1];
            }
            else
            {
                sRetVal = sName;
            }

            return sRetVal;
        }

        /// <summary>
        /// Keeps every segment before the last backslash, each followed by "\\", so "C:\x\a.txt"
        /// gives "C:\x\" with its trailing separator, and a name with no backslash gives "".
        /// </summary>
        public static string GetPath(string Filename)
        {
            string sRetVal = "";
            string sName = Filename;

            if (sName.Contains("\\"))
            {
                string[] arrParts = sName.Split(new string[] { "\\" }, StringSplitOptions.None);
                for (int i = 0; i < arrParts.Length - 1; i++)
                {
                    sRetVal += arrParts[i];
                    sRetVal += "\\";
                }
            }

            return sRetVal;
        }

        /// <summary>
        /// Only the segment after the last backslash is checked for a dot, so "C:\x.y\file" gives
        /// false while "file.txt" gives true.
        /// </summary>
        public static bool HasExtension(string Filename)
        {
            string sName = Filename;

            if (sName.Contains("\\"))
            {
                string[] arrParts = sName.Split(new string[] { "\\" }, StringSplitOptions.None);
                if (arrParts.Length > 0)
                {
                    return arrParts[arrParts.Length - 1].Contains(".");
                }
            }
            else
            {
                return sName.Contains(".");
            }

            return false;
        }
    }
}
