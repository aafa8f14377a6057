/*
 * Shared helpers for the config writers: static lookup tables for comparison operators filled by
 * Init, Tabs for Lua indentation, and Escape for Lua string bodies. Init must run before any
 * lookup, because HPCheck.Write indexes op_mapping.
 */
using System.Collections.Generic;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor.Config
{
    public class LuaManager
    {

        public static Dictionary<string, string> op_mapping = new Dictionary<string, string>();
        public static Dictionary<int, string> itoop = new Dictionary<int, string>();
        public static Dictionary<string, int> optoi = new Dictionary<string, int>();
        /// <summary>
        /// Uses Add, so a second call throws ArgumentException; itoop and optoi are inverses, so 3
        /// maps to &gt;= and &gt;= maps back to 3.
        /// </summary>
        public static void Init()
        {
            op_mapping.Add(">", "GREATER");
            op_mapping.Add("<", "LESS");
            op_mapping.Add("=", "EQUAL");
            op_mapping.Add(">=", "GREATER_OR_EQUAL");
            op_mapping.Add("<=", "LESS_OR_EQUAL");
            op_mapping.Add("!=", "NOT_EQUAL");
            itoop.Add(0, ">");
            itoop.Add(1, "<");
            itoop.Add(2, "=");
            itoop.Add(3, ">=");
            itoop.Add(4, "<=");
            itoop.Add(5, "!=");
            optoi.Add(">", 0);
            optoi.Add("<", 1);
            optoi.Add("=", 2);
            optoi.Add(">=", 3);
            optoi.Add("<=", 4);
            optoi.Add("!=", 5);
        }

        /// <summary>
        /// Tabs(3) gives three tabs; zero or a negative count gives an empty string.
        /// </summary>
        public static string Tabs(int count)
        {
            string result = "";
            for (int i = 0; i < count; i++)
            {
                result += "\t";
            }
            return result;
        }

        /// <summary>
        /// The text as it goes between the double quotes of a Lua string: backslash, double quote
        /// and line breaks are escaped. Null gives an empty string.
        /// </summary>
        public static string Escape(string text)
        {
            // Backslashes are doubled first, so the ones added later are not doubled again.
            return (text ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
        }
        public LuaManager()
        {
        }
    }
}
