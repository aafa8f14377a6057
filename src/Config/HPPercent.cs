/*
 * Condition that compares a monster's health percentage with a threshold through an operator
 * string. Alter fills the id, operator and percent from a positional array, and each writer
 * appends them after the base type entry. Export, ToLua and Write format the percent with the
 * invariant culture, so the decimal point does not depend on the machine's locale.
 */
using System.Globalization;
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(HPPercent))]
    public class HPPercent : ExeCondition
    {
        private int m_MonsterID;
        private string m_Operator;
        private double m_Percent;

        public int MonsterID
        {
            get { return m_MonsterID; }
            set { m_MonsterID = value; }
        }

        public string Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        public double Percent
        {
            get { return m_Percent; }
            set { m_Percent = value; }
        }

        public HPPercent()
        {
        }

        public HPPercent(ExeConditionsType type, object[] objs)
        {
            this.Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // Slot 2 must hold a boxed double. A boxed int such as 50 fails the unboxing cast, so
            // callers pass 50.0.
            m_MonsterID = (int)objs[0];
            // A non-string operator becomes null instead of throwing, unlike the casts on either
            // side.
            m_Operator = objs[1] as string;
            m_Percent = (double)objs[2];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_MonsterID.ToString() + "\n");
            sw.Write(m_Operator + "\n");
            // With the invariant culture, 0.5 is written as 0.5 even where the current culture
            // would print 0,5.
            sw.Write(m_Percent.ToString(CultureInfo.InvariantCulture) + "\n");
        }

        public override string Info()
        {
            // Info formats the percent with the current culture, unlike the other three writers.
            return base.Info() + string.Format("id={0},op={1},percent={2}", m_MonsterID, m_Operator, m_Percent);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "monsterID = " + m_MonsterID.ToString() + ",\n");
            // Reads through the Operator property rather than the field; both hold the same value,
            // and it is quoted as a Lua string.
            sw.Write(LuaManager.Tabs(tabCount) + "operator = \"" + Operator + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "percent = " + m_Percent.ToString(CultureInfo.InvariantCulture) + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--怪物ID-->");
            tw.WriteLine("<id>{0}</id>", m_MonsterID);
            tw.WriteLine("<!--运算符-->");
            // The XML output gets the mapped operator from LuaManager.op_mapping, while Export,
            // Info and ToLua keep the raw string.
            tw.WriteLine("<op>{0}</op>", LuaManager.op_mapping[m_Operator]);
            tw.WriteLine("<!--百分比值-->");
            tw.WriteLine("<percent>{0}</percent>", m_Percent.ToString(CultureInfo.InvariantCulture));
        }
    }
}
