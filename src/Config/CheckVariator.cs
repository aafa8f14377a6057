/*
 * Condition that compares a named value against a value through an operator, keeping all three as
 * strings. Each writer first calls the ExeCondition base, so the type entry comes before these
 * fields. Values arrive in one of two ways: XmlSerializer sets them through the properties, or
 * Alter reads them from the positional array passed to the constructor.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(CheckVariator))]
    public class CheckVariator : ExeCondition
    {
        private string m_ID;
        private string m_Operator;
        private string m_Value;

        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// Used by ExeCondition.Create. Type is set before Alter runs, and Alter expects objs to
        /// hold at least three elements.
        /// </summary>
        public CheckVariator(ExeConditionsType type, object[] objs)
        {
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // Slots are fixed: 0 is the id, 1 the operator and 2 the value. The direct casts throw
            // InvalidCastException for an element that is neither a string nor null. The as cast
            // on the operator turns a wrong type into null instead.
            m_ID = (string)objs[0];
            m_Operator = objs[1] as string;
            m_Value = (string)objs[2];
        }

        public CheckVariator()
        {
           
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
            sw.Write(m_Operator + "\n");
            sw.Write(m_Value.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("id={0},op={1},value={2}", m_ID, m_Operator, m_Value);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // All three fields are written as quoted Lua strings, so a value of 5 comes out as
            // value = "5" rather than as a number.
            sw.Write(LuaManager.Tabs(tabCount) + "id = \"" + m_ID.ToString() + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "operator = \"" + m_Operator + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "value = \"" + m_Value + "\",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--环境变量-->");
            tw.WriteLine("<name>{0}</name>", m_ID);
            tw.WriteLine("<!--环境变量运算符-->");
            // Here the operator is replaced by its entry in LuaManager.op_mapping, while Export,
            // Info and ToLua write the raw operator string.
            tw.WriteLine("<op>{0}</op>", LuaManager.op_mapping[m_Operator]);
            tw.WriteLine("<!--运算值-->");
            tw.WriteLine("<value>{0}</value>", m_Value);
        }
    }
}
