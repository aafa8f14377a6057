/*
 * Base for dungeon events. It holds the event type and a global flag, maps an event type plus
 * positional arguments to the matching subclass, and writes the shared part of each output format.
 * Subclass constructors set Global and Type and then call Alter, which chains to this empty Alter
 * before reading its own slots of objs. Every subclass writer calls the base first, so the numeric
 * type, the type name, or the action id and global flag precede the subclass fields.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExeEvents))]
    public class ExeEvents
    {
        private EventType type;
        /// <summary>
        /// Global is written only by Write and, through the property, by XmlSerializer; Export,
        /// Info and ToLua leave it out.
        /// </summary>
        private bool global;
        public EventType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool Global
        {
            get { return global; }
            set { global = value; }
        }

        /// <summary>
        /// 工厂方法
        /// </summary>
        public static ExeEvents Create(EventType type, bool IsGlobal, object[] objs)
        {
            // Each branch tests different enum values, so the order of the checks does not change
            // which class is built.
            if (type == EventType.ONCETIMER)
            {
                return new OnceTimer(type, IsGlobal, objs);
            }
            if (type == EventType.CIRCULARTIMER)
            {
                return new CirculateTimer(type, IsGlobal, objs);
            }
            if (type == EventType.STOPTIMER)
            {
                return new StopTimer(type, IsGlobal, objs);
            }
            if (type == EventType.MOVE)
            {
                return new Move(type, IsGlobal, objs);
            }
            if (type == EventType.PLAYCG)
            {
                return new PlayCG(type, IsGlobal, objs);
            }
            if (type == EventType.DIALOG)
            {
                return new Dialog(type, IsGlobal, objs);
            }
            if (type == EventType.ACTION)
            {
                return new CharacterAction(type, IsGlobal, objs);
            }
            // OPENCONTROLLER and CLOSECONTROLLER both build a ControllerOperation, and the actual
            // type is passed along.
            if (type == EventType.OPENCONTROLLER || type == EventType.CLOSECONTROLLER)
            {
                return new ControllerOperation(type, IsGlobal, objs);
            }
            if (type == EventType.SETENVVARIABLE)
            {
                return new SetEnviroment(type, IsGlobal, objs);
            }
            if (type == EventType.ENVIROMENTOPERATE)
            {
                return new EnviromentOperate(type, IsGlobal, objs);
            }
            if (type == EventType.PLAYSKILL)
            {
                return new PlaySkill(type, IsGlobal, objs);
            }
            if (type == EventType.CALLMONSTERS)
            {
                return new CallMonster(type, IsGlobal, objs);
            }
            if (type == EventType.CALLMINERALS)
            {
                return new CallMineral(type, IsGlobal, objs);
            }
            if (type == EventType.CALLSPECIALEFFECT)
            {
                return new CallSpecialEffect(type, IsGlobal, objs);
            }
            if (type == EventType.DELAY)
            {
                return new Delay(type, IsGlobal, objs);
            }
            // From here on some class names differ from their enum: PLAYMUSIC builds PlayAudio,
            // TIPS builds GFX and PLAYEFFECT builds PlayerEffect.
            if (type == EventType.PLAYMUSIC)
            {
                return new PlayAudio(type, IsGlobal, objs);
            }
            if (type == EventType.GETBUFF)
            {
                return new GetBuff(type, IsGlobal, objs);
            }
            if (type == EventType.SHAPESHIFT)
            {
                return new ShapeShift(type, IsGlobal, objs);
            }
            if (type == EventType.TIPS)
            {
                return new GFX(type, IsGlobal, objs);
            }
            if (type == EventType.PLAYEFFECT)
            {
                return new PlayerEffect(type, IsGlobal, objs);
            }
            // The open and close variants share Enter, and the next branch does the same for Exit.
            if (type == EventType.ENTERCLOSE || type == EventType.ENTEROPEN)
            {
                return new Enter(type, IsGlobal, objs);
            }
            if (type == EventType.EXITCLOSE || type == EventType.EXITOPEN)
            {
                return new Exit(type, IsGlobal, objs);
            }
            if (type == EventType.ALERTRANGE)
            {
                return new AlertRange(type, IsGlobal, objs);
            }
            if (type == EventType.ALTERGUIDE)
            {
                return new AlterGuide(type, IsGlobal, objs);
            }
            if (type == EventType.KILLMONSTER)
            {
                return new KillMonster(type, IsGlobal, objs);
            }
            if (type == EventType.COLLECTMINERAL)
            {
                return new CollectMineral(type, IsGlobal, objs);
            }
            if (type == EventType.RESUMEGUIDE)
            {
                return new ResumeGuide(type, IsGlobal, objs);
            }
            if (type == EventType.PATHFINDING)
            {
                return new PathFinding(type, IsGlobal, objs);
            }
            if (type == EventType.HPCHECK)
            {
                return new HPCheck(type, IsGlobal, objs);
            }
            if (type == EventType.TRANSMIT)
            {
                return new Transmit(type, IsGlobal, objs);
            }
            if (type == EventType.SHOWGLOBALTIPS)
            {
                return new ShowGlobalTips(type, IsGlobal, objs);
            }
            if (type == EventType.ADDDESCRIPTION)
            {
                return new AddDescription(type, IsGlobal, objs);
            }
            if (type == EventType.REMOVEDESCRIPTION)
            {
                return new RemoveDescription(type, IsGlobal, objs);
            }
            if (type == EventType.SPECIALEFFECT)
            {
                return new SpecialEffect(type, IsGlobal, objs);
            }
            if (type == EventType.PROFESSIONCG)
            {
                return new ProfessionCG(type, IsGlobal, objs);
            }
            if (type == EventType.FRESHGUIDE)
            {
                return new FreshGuide(type, IsGlobal, objs);
            }
            // Any type without a branch returns null rather than throwing, so callers have to
            // check the result before use.
            return null;
        }

        public virtual void Alter(object[] objs)
        {
        }

        /// <summary>
        /// Changes only the flag, whereas Alter rereads the subclass fields.
        /// </summary>
        public virtual void AlterGlobal(bool global)
        {
            this.global = global;
        }

        public ExeEvents() { }


        public virtual void Export(StreamWriter sw)
        {
            // Only the integer value of the type is written; the global flag is not part of this
            // line format.
            sw.Write(((int)type).ToString() + "\n");
        }

        public virtual string Info()
        {
            // The display name comes from Mappings.Instance.Actions, followed by a tab that
            // separates it from the subclass fields.
            return Mappings.Instance.Actions[type] + "\t";
        }

        public virtual void ToLua(StreamWriter sw, int tabCount)
        {
            // Writes the enum member name exactly as declared in C#, for example type =
            // ExeEvents.EventType.DELAY.
            sw.Write(LuaManager.Tabs(tabCount) + "type = ExeEvents.EventType." + type.ToString() + ",\n");
        }

        public virtual void Write(TextWriter tw)
        {
            tw.WriteLine("<!--动作ID-->");
            // Reads Counter.ActionID once for each event written; Ectype.Write resets Counter
            // before its loops.
            tw.WriteLine("<actionid>{0}</actionid>", Counter.ActionID);
            tw.WriteLine("<!--是否是全局条件-->");
            // The bool prints as True or False, with a capital first letter, because composite
            // formatting uses bool.ToString.
            tw.WriteLine("<isglobal>{0}</isglobal>", global);
        }
    }
}
