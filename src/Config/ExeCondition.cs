/*
 * Base for execution conditions. It stores the condition type, maps a type plus a positional
 * argument array to the matching subclass, and writes the type part of each output format.
 * Subclasses override each writer, call the base first and then append their own fields, so the
 * type always comes first.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExeCondition))]
    public class ExeCondition
    {
        private ExeConditionsType type;
        public ExeConditionsType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 工厂方法
        /// </summary>
        public static ExeCondition Create(ExeConditionsType type, object[] objs)
        {
            // Six types map to classes here. Any other ExeConditionsType value returns null, so
            // callers have to check the result.
            if (type == ExeConditionsType.TIMER)
            {
                return new ConditionTimer(type, objs);
            }
            if (type == ExeConditionsType.HPPERCENT)
            {
                return new HPPercent(type, objs);
            }
            if (type == ExeConditionsType.CONTROLLER)
            {
                return new Controller(type, objs);
            }
            if (type == ExeConditionsType.CHECKVARIABLE)
            {
                return new CheckVariator(type, objs);
            }
            if (type == ExeConditionsType.PLAYERMOVE)
            {
                return new PlayerMove(type, objs);
            }
            if (type == ExeConditionsType.LAYOUTCOMPLETEDEXECUTION)
            {
                return new LayoutCompletedExecution(type, objs);
            }
            return null;
        }

        /// <summary>
        /// Empty in the base; subclasses call it first and then read their own fields from objs by
        /// position.
        /// </summary>
        public virtual void Alter(object[] objs)
        {
        }

        public ExeCondition() { }

 
        public virtual void Export(StreamWriter sw)
        {
            sw.Write(((int)type).ToString() + "\n");
        }

        public virtual string Info()
        {
            // The display name comes from Mappings.Instance.Conditions, followed by a tab that
            // separates it from the subclass fields.
            return Mappings.Instance.Conditions[type] + "\t";
        }

        public virtual void ToLua(StreamWriter sw, int tabCount)
        {
            sw.Write(LuaManager.Tabs(tabCount) + "type = ExeCondition.ExeConditionsType." + type.ToString() + ",\n");
        }

        /// <summary>
        /// Writes nothing, so conditions, unlike events, get no shared header in the XML-like
        /// output.
        /// </summary>
        public virtual void Write(TextWriter tw)
        {
        }
    }
}
