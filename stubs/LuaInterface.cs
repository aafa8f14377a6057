// Stand-in for the LuaInterface library, which no package registry serves: the members that the
// editor calls, handed on to NuGet's NLua. Numbers come back as double, as LuaInterface's Lua 5.1
// gave them (NLua gives Lua integers as long).
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace LuaInterface
{
    public class Lua
    {
        private readonly NLua.Lua lua = new NLua.Lua();

        public Lua()
        {
            // NLua passes strings as ASCII by default; the editor's tables hold Chinese text.
            lua.State.Encoding = Encoding.UTF8;
        }

        public object[] DoString(string chunk)
        {
            return Wrap(lua.DoString(chunk));
        }

        public LuaFunction GetFunction(string name)
        {
            return new LuaFunction(lua.GetFunction(name));
        }

        internal static object Wrap(object value)
        {
            if (value is long)
            {
                return (double)(long)value;
            }
            if (value is NLua.LuaTable)
            {
                return new LuaTable((NLua.LuaTable)value);
            }
            if (value is NLua.LuaFunction)
            {
                return new LuaFunction((NLua.LuaFunction)value);
            }
            return value;
        }

        internal static object Unwrap(object value)
        {
            if (value is LuaTable)
            {
                return ((LuaTable)value).table;
            }
            if (value is LuaFunction)
            {
                return ((LuaFunction)value).function;
            }
            return value;
        }

        internal static object[] Wrap(object[] values)
        {
            if (values == null)
            {
                return new object[0];
            }
            var result = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                result[i] = Wrap(values[i]);
            }
            return result;
        }
    }

    public class LuaFunction
    {
        internal readonly NLua.LuaFunction function;

        internal LuaFunction(NLua.LuaFunction function)
        {
            this.function = function;
        }

        public object[] Call(params object[] args)
        {
            var unwrapped = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                unwrapped[i] = Lua.Unwrap(args[i]);
            }
            return Lua.Wrap(function.Call(unwrapped));
        }
    }

    public class LuaTable
    {
        internal readonly NLua.LuaTable table;

        internal LuaTable(NLua.LuaTable table)
        {
            this.table = table;
        }

        public ICollection Keys
        {
            get
            {
                var keys = new List<object>();
                foreach (object key in table.Keys)
                {
                    keys.Add(Lua.Wrap(key));
                }
                return keys;
            }
        }

        public object this[object key]
        {
            get { return Lua.Wrap(table[key is double ? Key((double)key) : Lua.Unwrap(key)]); }
            set { table[Lua.Unwrap(key)] = Lua.Unwrap(value); }
        }

        private static object Key(double key)
        {
            return key == (long)key ? (object)(long)key : key;
        }
    }
}
