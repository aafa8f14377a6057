/*
 * Models the completion conditions an instance can carry: a base class holds the condition type,
 * and one subclass per type adds its own fields. Create turns a type plus a loose object array
 * into the matching subclass. Each subclass writes itself in several formats: Export's
 * newline-separated text, ToLua's table fields, Write's tagged elements with comment lines, and
 * the Info and ToString summaries. Every override starts from the base method's output before
 * adding its own fields. Enviroment is a separate name/value pair with similar output methods but
 * no type.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
namespace MMOEctypeEditor.Config
{
    [XmlInclude(typeof(CompleteConditions))]
    public class CompleteConditions
    {
        #region 成员
        /// <summary>
        /// Set through Type by each parameterised subclass constructor. Every output format begins
        /// from it except Write, whose base version emits nothing.
        /// </summary>
        private CompleteConditionType type;
        public CompleteConditionType Type { get { return type; } set { type = value; } }
        #endregion
        #region 函数
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild these objects, and
        /// each subclass has one too. It leaves type at the enum's zero value.
        /// </summary>
        public CompleteConditions() { }
        /// <summary>
        /// Picks the subclass by type and hands it the raw parameters, whose count, order and boxed
        /// types must match what that constructor reads. Example: DAMAGEVALUE with { 5, "&gt;", 2.5
        /// } gives a DamageValue with ID 5, operator "&gt;" and value 2.5.
        /// </summary>
        public static CompleteConditions Create(CompleteConditionType type, object[] parameters)
        {
            switch (type)
            {
                case CompleteConditionType.DAMAGEVALUE:
                    {
                        return new DamageValue(type, parameters);
                    }
                case CompleteConditionType.SURVIVETIME:
                    {
                        return new SurviveTime(type, parameters);
                    }
                case CompleteConditionType.SPECIALSWITCH:
                    {
                        return new SpecialSwitch(type, parameters);
                    }
                case CompleteConditionType.VARIATOR:
                    {
                        return new Variator(type, parameters);
                    }
                case CompleteConditionType.GUIDETEXT:
                    {
                        return new GuideText(type, parameters);
                    }
                // Types with no case here produce null rather than an exception, so callers must
                // check the result.
                default:
                    return null;
            }
        }
        /// <summary>
        /// Plain-text form with one value per line: the type comes first as its integer value, then
        /// each subclass appends its fields in a fixed order that any reader of this format must
        /// follow.
        /// </summary>
        public virtual void Export(StreamWriter sw)
        {
            sw.Write((int)type + "\n");
        }
        /// <summary>
        /// Looks up a display name for the type and ends with a tab, so subclasses can append their
        /// fields on the same line.
        /// </summary>
        public virtual string Info()
        {
            return Mappings.Instance.CompleteCondition[type] + "\t";
        }
        /// <summary>
        /// Emits the type as a qualified Lua enum reference, indented by tabCount; subclasses add
        /// their fields at the same indent.
        /// </summary>
        public virtual void ToLua(StreamWriter sw, int tabCount)
        {
            sw.Write(LuaManager.Tabs(tabCount) + "type =  CompleteConditions.CompleteConditionType." + type.ToString() + ",\n");
        }
        public override string ToString()
        {
            return type.ToString();
        }
        /// <summary>
        /// Writes nothing, so the tagged output of a subclass holds only its own fields and carries
        /// no type.
        /// </summary>
        public virtual void Write(TextWriter tw)
        {
 
        }
        #endregion
    }
    /// <summary>
    /// A condition built from an int ID, an operator string and a double to compare against.
    /// </summary>
    [XmlInclude(typeof(DamageValue))]
    public class DamageValue : CompleteConditions
    {
        #region 成员
        private int m_ID;
        public int ID { get { return m_ID; } set { m_ID = value; } }
        //运算符
        private string m_Operator;
        public string Operator { get { return m_Operator; } set { m_Operator = value; } }
        //比较值
        private double m_Value;
        public double Value { get { return m_Value; } set { m_Value = value; } }
        #endregion
        #region 函数
        /// <summary>
        /// Slot 0 must box an int and slot 2 a double, because unboxing needs the exact type: a
        /// boxed int in slot 2 throws InvalidCastException. A non-string in slot 1 becomes null
        /// through as.
        /// </summary>
        public DamageValue(CompleteConditionType type, object[] parameters)
        {
            this.Type = type;
            m_ID = (int)parameters[0];
            m_Operator= parameters[1] as string;
            m_Value = (double)parameters[2];
        }
        public DamageValue() { }
        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
            sw.Write(m_Operator + "\n");
            sw.Write(m_Value.ToString() + "\n");
        }
        public override string Info()
        {
            // For ID 5, ">" and 2.5 this appends "id=5,operation=>,value=2.5" after the name and
            // tab, with the double formatted in the current culture.
            return base.Info() + (string.Format("id={0},operation={1},value={2}", m_ID, m_Operator, m_Value));
        }
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
            // The operator is quoted as a Lua string, while id and value are written as bare
            // numbers.
            sw.Write(LuaManager.Tabs(tabCount) + "operator = \"" + m_Operator + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "value = " + m_Value.ToString() + ",\n");
        }
        /// <summary>
        /// The type name runs straight into the ID with no separator, and every field ends in a
        /// comma. DAMAGEVALUE, 5, "&gt;" and 2.5 give "DAMAGEVALUE5,&gt;,2.5,".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());
            sb.Append(m_ID).Append(",");
            sb.Append(m_Operator).Append(",");
            sb.Append(m_Value).Append(",");
            return sb.ToString();
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--目标ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
            tw.WriteLine("<!--运算符-->");
            // The operator is looked up in op_mapping by its stored string rather than written as
            // stored.
            tw.WriteLine("<op>{0}</op>", LuaManager.op_mapping[m_Operator]);
            tw.WriteLine("<!--运算值-->");
            tw.WriteLine("<value>{0}</value>", m_Value);
        }
        #endregion
    }
    [XmlInclude(typeof(SurviveTime))]
    public class SurviveTime : CompleteConditions
    {
        #region 成员
        private int m_Time;
        public int Time { get { return m_Time; } set { m_Time = value; } }
        #endregion
        #region 函数
        public SurviveTime() { }
        /// <summary>
        /// Reads only parameters[0], which must box an int; any other boxed type throws on the
        /// unboxing cast.
        /// </summary>
        public SurviveTime(CompleteConditionType type, object[] parameters)
        {
            this.Type = type;
            m_Time = (int)parameters[0];
        }
        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_Time.ToString() + "\n");
        }
        public override string Info()
        {
            return base.Info() + string.Format("time={0}", m_Time);
        }
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "time = " + m_Time.ToString() + "\n");
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());
            sb.Append(m_Time).Append(",");
            return sb.ToString();
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--存活时间-->");
            tw.WriteLine("<time>{0}</time>", m_Time);
        }
        #endregion
    }
    [XmlInclude(typeof(SpecialSwitch))]
    public class SpecialSwitch : CompleteConditions
    {
        #region 成员
        private int m_ControllerID;
        #endregion
        #region 函数
        public SpecialSwitch() { }
        public int ControllerID { get { return m_ControllerID; } set { m_ControllerID = value; } }
        /// <summary>
        /// Like SurviveTime, this reads a single slot, which must box an int.
        /// </summary>
        public SpecialSwitch(CompleteConditionType type, object[] parameters)
        {
            this.Type = type;
            m_ControllerID = (int)parameters[0];
        }
        /// <summary>
        /// Writes the type line, then ControllerID on a line of its own.
        /// </summary>
        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ControllerID.ToString() + "\n");
        }
        public override string Info()
        {
            return base.Info() + string.Format("id={0}", m_ControllerID);
        }
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "controllerID = " + m_ControllerID.ToString() + ",\n");
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());
            sb.Append(m_ControllerID).Append(",");
            return sb.ToString();
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            // Uses the same <id> tag that DamageValue uses for its ID.
            tw.WriteLine("<!--特效ID-->");
            tw.WriteLine("<id>{0}</id>", m_ControllerID);
        }
        #endregion
    }
    [XmlInclude(typeof(Variator))]
    public class Variator : CompleteConditions
    {
        #region 成员
        private string m_ValueID;
        private string m_Value;
        #endregion
        #region 函数
        public Variator() { }
        public string ValueID { get { return m_ValueID; } set { m_ValueID = value; } }
        public string Value { get { return m_Value; } set { m_Value = value; } }
        /// <summary>
        /// Both slots are read with as, so a non-string leaves its field null instead of throwing.
        /// </summary>
        public Variator(CompleteConditionType type, object[] parameters)
        {
            this.Type = type;
            m_ValueID = parameters[0] as string;
            m_Value = parameters[1] as string;
        }
        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ValueID + "\n");
            sw.Write(m_Value + "\n");
        }
        public override string Info()
        {
            return base.Info() + (string.Format("id={0},value={1}", m_ValueID, m_Value));
        }
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // Both values are written as quoted Lua strings, so even values that look numeric stay
            // strings in Lua.
            sw.Write(LuaManager.Tabs(tabCount) + "valueID = \"" + m_ValueID.ToString() + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "value = \"" + m_Value.ToString() + "\",\n");
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToString());
            sb.Append(m_ValueID).Append(",");
            sb.Append(m_Value).Append(",");
            return sb.ToString();
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--环境变量-->");
            // The name goes in <enviroment> and the value in <value>, the same tag DamageValue
            // uses for its comparison value.
            tw.WriteLine("<enviroment>{0}</enviroment>", m_ValueID);
            tw.WriteLine("<!--环境变量值-->");
            tw.WriteLine("<value>{0}</value>", m_Value);
        }
        #endregion
    }
    /// <summary>
    /// Does not override ToString, which emits just the type.
    /// </summary>
    public class GuideText : CompleteConditions
    {
        private int m_ID;
        private string m_Text;
        public int ID { get { return m_ID; } set { m_ID = value; } }
        public string Text { get { return m_Text; } set { m_Text = value; } }

        public GuideText() { }
        /// <summary>
        /// objs[0] must box an int, and objs[1] becomes null if it is not a string. Assigning
        /// through the properties sets the same fields the output methods read.
        /// </summary>
        public GuideText(CompleteConditionType type, object[] objs)
        {
            this.Type = type;
            ID = (int)objs[0];
            Text = objs[1] as string;
        }
        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
            sw.Write(m_Text + "\n");
        }

        public override string Info()
        {
            // base.Info already ends with a tab, so the text appended here begins after two tabs,
            // with the text wrapped in quotes.
            return base.Info() + string.Format("\tid={0},text=\"{1}\"",ID,Text);
        }
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
            // In this class, the text is passed through LuaManager.Escape before being quoted.
            sw.Write(LuaManager.Tabs(tabCount) + "text = \"" + LuaManager.Escape(m_Text) + "\",\n");
        }
        public override void Write(System.IO.TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--文字ID-->");
            tw.WriteLine("<id>{0}</id>", ID);

            tw.WriteLine("<!--文字描述-->");
            tw.WriteLine("<guideinfo>{0}</guideinfo>", Text);
        }
    }
    /// <summary>
    /// A name/value pair outside the CompleteConditions hierarchy, with no type, no Info and
    /// non-virtual output methods. Name1 and Value1 read and write the same public fields, name and
    /// value.
    /// </summary>
    [XmlInclude(typeof(Enviroment))]
    public class Enviroment
    {
        public string name;
        public string value;
        public string Name1 { get { return name; } set { name = value; } }
        public string Value1 { get { return this.value; } set { this.value = value; } }

        public Enviroment() { }
        public Enviroment(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
        /// <summary>
        /// Writes name and then value, one per line, with no type line before them.
        /// </summary>
        public void Export(StreamWriter sw)
        {
            sw.Write(name + "\n" +
                     value + "\n"
                     );
        }
        public void ToLua(StreamWriter sw, int tabCount)
        {
            sw.Write(LuaManager.Tabs(tabCount) + "name = \"" + this.name.ToString() + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "value = \"" + this.value.ToString() + "\",\n");
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(name).Append(",");
            sb.Append(value).Append(",");
            return sb.ToString();
        }
        public void Write(TextWriter tw)
        {
            tw.WriteLine("<!--环境变量名-->");
            tw.WriteLine("<name>{0}</name>", name);
            tw.WriteLine("<!--环境变量值-->");
            tw.WriteLine("<value>{0}</value>", value);
        }
    }
}
