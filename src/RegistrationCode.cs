/*
 * Checks a registration code against a user name, and stores or removes the pair under
 * HKCU\Software\PribeRa. Each code character maps to a number through a fixed table. The numbers
 * at eight seed positions are kept, and the other sixteen are recomputed from them. Name
 * characters offset those sixteen, and all the numbers are mapped back to characters in
 * dash-separated groups of six. The code is valid only if this rebuilt string equals the entered
 * code exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace pribera
{
    static class RegistrationCode
    {

        /// <summary>
        /// Maps one-character strings to 0..33. The 34 entries match the modulus used in
        /// translate_number and IsValidCode, and the lookups are case-sensitive.
        /// </summary>
        static Dictionary<string, int> codes;

        static RegistrationCode()
        {
            codes = new Dictionary<string, int>();
            initCodes();
        }

        static void initCodes()
        {
            codes.Add("Z", 0);
            codes.Add("1", 1);
            codes.Add("Y", 2);
            codes.Add("2", 3);
            codes.Add("X", 4);
            codes.Add("3", 5);
            codes.Add("W", 6);
            codes.Add("4", 7);
            codes.Add("V", 8);
            codes.Add("5", 9);
            codes.Add("U", 10);
            codes.Add("6", 11);
            codes.Add("T", 12);
            codes.Add("7", 13);
            codes.Add("S", 14);
            codes.Add("8", 15);
            codes.Add("R", 16);
            codes.Add("9", 17);
            codes.Add("Q", 18);
            codes.Add("P", 19);
            codes.Add("N", 20);
            codes.Add("M", 21);
            codes.Add("L", 22);
            codes.Add("K", 23);
            codes.Add("J", 24);
            codes.Add("i", 25);
            codes.Add("H", 26);
            codes.Add("G", 27);
            codes.Add("F", 28);
            codes.Add("E", 29);
            codes.Add("D", 30);
            codes.Add("C", 31);
            codes.Add("B", 32);
            codes.Add("A", 33);

        }

        public static bool IsValidSavedCode(out string registrationName, out string productCode)
        {
            return isValidSavedCodeProductRelease(out registrationName, out productCode);
        }

        public static bool IsValidSavedCode()
        {
            string registrationName, productCode;
            return isValidSavedCodeProductRelease(out registrationName, out productCode);
        }

        /// <summary>
        /// A missing key returns false with empty outputs. A missing value comes back as null,
        /// which throws inside IsValidCode's try, so the check yields false after logging.
        /// </summary>
        private static bool isValidSavedCodeProductRelease(out string registrationName, out string productCode)
        {
            registrationName = productCode = string.Empty;
            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey(@"Software\PribeRa", true);
            if (key == null) return false;
            registrationName = (string)key.GetValue("RegistrationName");
            productCode = (string)key.GetValue("ProductCode");
            return IsValidCode(productCode, registrationName);
        }

        public static bool IsValidCode(string RegistrationCode, string UserName)
        {
            try
            {
                if (RegistrationCode == "") return false;
                if (UserName == "") return false;

                UserName = UserName.Trim();
                RegistrationCode = RegistrationCode.Replace("\"", "");
                RegistrationCode = RegistrationCode.Trim();

                // The dash-free copy feeds the numbers, while the dashed code is kept for the
                // final comparison.
                string registraion_code_no_dash = RegistrationCode;
                registraion_code_no_dash = registraion_code_no_dash.Replace("\"", "");
                registraion_code_no_dash = registraion_code_no_dash.Replace("-", "");

                int num_reg_code = 0;
                // Characters past the 24th are ignored, and a shorter code leaves the remaining
                // slots at 0.
                int[] converted_reg_code = new int[24];
                foreach (char c in registraion_code_no_dash)
                {
                    if (num_reg_code < 24)
                        converted_reg_code[num_reg_code++] = translate_character(c);
                }

                //Now generate the other 24 from the first 24
                converted_reg_code = generate_codes(converted_reg_code);

                //Get rid of the spaces in the name of the registered user
                UserName = UserName.Replace(" ", "");
                UserName = UserName.Replace("\"", "");

                //Multiply out the string
                UserName = UserName + UserName + UserName + UserName + UserName;

                // Offsets are taken from the end of the name first. Example: "Anna B" becomes
                // "AnnaB" five times (25 characters), reversed to start "BannA". Since 25 > 23, it
                // passes the length check, while a name of 4 characters or fewer gives at most 20
                // and can never match.
                UserName = ReverseString(UserName);

                //Now check against the reg code
                num_reg_code = 0;
                string test_code = "";

                //The reg code only uses 16 characters from the name
                if (UserName.Length > 23)
                {
                    int num_letters = 0;
                    foreach (int i in converted_reg_code)
                    {
                        // A dash goes before positions 6, 12 and 18, giving 27 characters in four
                        // groups.
                        if (num_reg_code % 6 == 0 && num_reg_code != 0)
                            test_code += "-";

                        // Positions 0, 1, 6, 7, 12, 13, 18 and 19 are written back as they were
                        // read. Values lifted to 34 or 35 by generate_codes fold back to 0 or 1.
                        // Example for a derived position: value 8 plus 'B' (66 % 34 = 32) gives
                        // 40, which translate_number turns into the table entry for 6.
                        if (num_reg_code % 6 == 0 || (num_reg_code - 1) % 6 == 0)
                            test_code += translate_number(converted_reg_code[num_reg_code]);
                        else
                            test_code += translate_number((converted_reg_code[num_reg_code] + (UserName[num_letters++] % 34)));

                        num_reg_code++;
                    }
                }

                // Ordinal, case-sensitive comparison with the trimmed, quote-free code, dashes
                // included.
                if (test_code.Equals(RegistrationCode))
                    return true;

                return false;

            }
            catch (Exception err)
            {
                LogWriter.LogException("Failed to check the validity of a registration code", err);
                return false;
            }

        }

        private static string ReverseString(string str)
        {
            char[] arr = str.ToCharArray();
            Array.Reverse(arr);
            return new string(arr);
        }

        /// <summary>
        /// Characters missing from the table count as 0.
        /// </summary>
        private static int translate_character(char input_char)
        {
            if (codes.ContainsKey(input_char.ToString()))
                return codes[input_char.ToString()];
            return 0;
        }
        /// <summary>
        /// Scans the table for the entry with this value and returns its one-character key.
        /// </summary>
        private static string translate_number(int num)
        {
            // Derived values can be negative after a subtraction, for example -3 becomes 31.
            if (num < 0)
                num += 34;
            num %= 34; //Further this can no longer happen!
            foreach (KeyValuePair<string, int> item in codes)
            {
                if (item.Value == num) return item.Key;
            }
            return "";
        }

        /// <summary>
        /// Values below 2 at the seed positions are lifted by 34, so every % divisor is at least 2
        /// and never zero. Example: seeds 5 and 3 give 8, 2, 2, 3; seeds 1 and 4 become 35 and 4
        /// and give 31, 39, 3, 4.
        /// </summary>
        private static int[] generate_codes(int[] key)
        {
            // IsValidCode always passes a 24-element array.
            if (key.Count() == 24)
            {
                if (key[0] < 2)
                    key[0] += 34;

                if (key[1] < 2)
                    key[1] += 34;

                if (key[6] < 2)
                    key[6] += 34;

                if (key[7] < 2)
                    key[7] += 34;

                if (key[12] < 2)
                    key[12] += 34;

                if (key[13] < 2)
                    key[13] += 34;

                if (key[18] < 2)
                    key[18] += 34;

                if (key[19] < 2)
                    key[19] += 34;

                key[2] = key[0] + key[1];
                key[3] = key[0] - key[1];
                key[4] = key[0] % key[1];
                key[5] = key[1] % key[0];

                key[8] = key[6] - key[7];
                key[9] = key[6] + key[7];
                key[10] = key[6] % key[7];
                key[11] = key[7] % key[6];

                key[14] = key[12] - key[13];
                key[15] = key[12] + key[13];
                key[16] = key[12] % key[13];
                key[17] = key[13] % key[12];

                key[20] = key[18] + key[19];
                key[21] = key[18] - key[19];
                key[22] = key[18] % key[19];
                key[23] = key[19] % key[18];
            }

            return key;
        }

        public static void SaveRegistrationInfo(string RegistrationCode, string UserName)
        {
            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey(@"Software\PribeRa", true);
            // Creates HKCU\Software\PribeRa on first save, then reopens it writable so SetValue
            // can write to it.
            if (key == null)
            {
                //if there is no key, create it
                key = Registry.CurrentUser;
                key = key.OpenSubKey("Software", true);
                key.CreateSubKey("PribeRa");
                key = key.OpenSubKey("PribeRa", true);
            }

            // These value names are the ones isValidSavedCodeProductRelease reads back. Nothing is
            // validated here.
            key.SetValue("RegistrationName", UserName);
            key.SetValue("ProductCode", RegistrationCode);
        }
        /// <summary>
        /// Removes the key that SaveRegistrationInfo writes, so IsValidSavedCode returns false
        /// afterwards.
        /// </summary>
        public static void DeleteRegistrationInfo()
        {
            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey("Software", true);
            // DeleteSubKeyTree throws if PribeRa does not exist.
            key.DeleteSubKeyTree("PribeRa");
        }

    }

}
