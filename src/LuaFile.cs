using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaInterface;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    class LuaFile
    {
        /// <summary>
        /// Shared buffer for the recursive writer. It is reset only on the top-level call, so calls
        /// must not interleave.
        /// </summary>
        private static string content;
        public static LuaTable LoadFileAsLuaTable(Lua lua, string path)
        {
            // The full path lets Mono map a drive path such as E:\test.lua as opening the file does.
            if (File.Exists(Path.GetFullPath(path)))
            {
                MessageBox.Show("path"+path);
                string script = File.ReadAllText(path);
                MessageBox.Show("str" + script);
                // Expects the script to return a table as its first value. No value, or any other
                // first value, gives null.
                return lua.DoString(script)?.FirstOrDefault() as LuaTable;
            }

            return null;
        }

        public static void WriteLuaToFile(Lua lua,string path, LuaTable lt)
        {
            // File.WriteAllText creates the file anyway. This only makes sure it exists
            // beforehand.
            if (!File.Exists(path))
            {
                File.Create(path).Close();
            }
            AppendLuaTable(lua, lt);
            MessageBox.Show(content);
            File.WriteAllText(path, content);
        }

        public static string GetLuaType(Lua lua,object obj)
        {
            // Uses Lua's built-in type() so that tables and strings are told apart by their Lua
            // type.
            return lua.GetFunction("type").Call(new object[]{obj})[0] as string;
        }

        /// <summary>
        /// A key in Lua's bracket form, which holds any string or number: ["name"] or [1].
        /// </summary>
        public static string GetLuaKey(object key)
        {
            return key is string ? "[\"" + LuaManager.Escape((string)key) + "\"]" : String.Format(CultureInfo.InvariantCulture, "[{0}]", key);
        }

        public static void AppendLuaTable(Lua lua,LuaTable lt, string tableName = "")
        {
            string head;
            string tail;
            // An empty name marks the top level: it clears the buffer and emits "return { ... }".
            // Nested tables are written as "name= { ... },".
            if (tableName == "")
            {
                content = "";
                head = "return {\n";
                tail = "}\n";
            }
            else
            {
                head = tableName + "= {\n";
                tail = "},\n";
            }
            content += head;
            foreach (var item in lt.Keys)
            {
                MessageBox.Show("haveItem");
                string luaType = GetLuaType(lua, lt[item]);
                if (luaType == "table")
                {
                    AppendLuaTable(lua, lt[item] as LuaTable, GetLuaKey(item));
                }
                else if (luaType == "string")
                {
                    content += String.Format("{0} = \"{1}\"\n,", GetLuaKey(item), LuaManager.Escape(lt[item] as string));
                }
                else if (luaType == "boolean")
                {
                    content += String.Format("{0} = {1}\n,", GetLuaKey(item), lt[item].ToString().ToLower());
                }
                else
                {
                    // Every other value is cast to double, and written with a decimal point on
                    // any culture.
                    content += String.Format(CultureInfo.InvariantCulture, "{0} = {1}", GetLuaKey(item), (double)lt[item]) + "\n,";
                }
            }

            content += tail;
            
        }
    }
}
