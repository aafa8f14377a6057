/*
 * Defines scripted event kinds for dialog lines, character actions, controller and entrance
 * toggles, environment variables, skills, spawns, effects, delays, audio, buffs and shape changes,
 * each derived from ExeEvents. Every class follows one pattern: a parameterless constructor for
 * XmlSerializer, and a constructor that sets Global and Type and then passes a positional object
 * array to Alter, which unboxes the slots into fields. Those fields then feed four outputs, and
 * each output calls the base version first. Export writes one value per line, Info builds a
 * one-line summary, ToLua writes keyed Lua table fields indented by LuaManager.Tabs, and Write
 * emits XML elements, each preceded by an XML comment. The slot order in each Alter is a contract
 * with whatever builds the arrays, and the output order differs by format and by class.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
/********************************************
 * 
 * 对话事件
 * 
 * *****************************************/
namespace MMOEctypeEditor.Config
{
    /// <summary>
    /// Dialog line event with nine values, which Alter fills from slots 0 to 8: speaker ID, text,
    /// bubble flag, duration, audio, speaker type, side, stop flag and a dialog type that never
    /// reads back as 0.
    /// </summary>
    [XmlInclude(typeof(Dialog))]
    public class Dialog : ExeEvents
    {
        private bool m_bIsStop;//是否停止玩家控制
        private int m_CharacterID;//目标ID
        private string content;//对话内容
        private bool m_bBubble;//是否是气泡
        private int m_LastTime;//持续时间
        private int m_AudioID;//音频ID
        private int m_SpeakerType;//对话模型
        private int m_Side;//对话所在位置
        private int m_DialogType;//对话时间类型

        /// <summary>
        /// 对话时间类型
        /// </summary>
        public int DialogType
        {
            // Reads 0 as 1, so both the unset default and a 0 stored by Alter come out as 1. For
            // example, objs[8] = 0 leaves 0 in the field, yet this property and the XML from Write
            // both show 1. Any other value, negatives included, passes through unchanged.
            get { if (m_DialogType == 0) return 1;else  return m_DialogType; }
            // The setter applies the same mapping, so assignment through XmlSerializer or the
            // editor also turns 0 into 1. Alter bypasses this by writing the field directly.
            set { m_DialogType = value == 0 ? 1 : value; }
        }

        /// <summary>
        /// 设置停止操作
        /// </summary>
        public bool BIsStop
        {
            get { return m_bIsStop; }
            set { m_bIsStop = value; }
        }

        /// <summary>
        /// 目标ID
        /// </summary>
        public int CharacterID
        {
            get { return m_CharacterID; }
            set { m_CharacterID = value; }
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <summary>
        /// 提示类型
        /// </summary>
        public bool BBubble
        {
            get { return m_bBubble; }
            set { m_bBubble = value; }
        }

        /// <summary>
        /// 显示时间
        /// </summary>
        public int LastTime
        {
            get { return m_LastTime; }
            set { m_LastTime = value; }
        }

        /// <summary>
        /// 音频ID
        /// </summary>
        public int AudioID
        {
            get { return m_AudioID; }
            set { m_AudioID = value; }
        }

        /// <summary>
        /// 人物类型
        /// </summary>
        public int SpeakerType
        {
            get { return m_SpeakerType; }
            set { m_SpeakerType = value; }
        }

        /// <summary>
        /// 文本方向
        /// </summary>
        public int Side
        {
            get { return m_Side; }
            set { m_Side = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// sets the public properties. Until then the fields hold 0, false or null.
        /// </summary>
        public Dialog()
        {

        }

        /// <summary>
        /// 构造初始化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="global"></param>
        /// <param name="objs"></param>
        public Dialog(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            // Alter is virtual, and calling it from a constructor runs this class's override,
            // which reads objs[0] through objs[8].
            Alter(objs);
        }

        /// <summary>
        /// objs needs at least nine slots. A short array throws IndexOutOfRangeException, a null
        /// int or bool slot throws NullReferenceException, and a number boxed as another type (such
        /// as a long) throws InvalidCastException. Slot 1 is read with as, so a non-string gives
        /// null content instead of an error.
        /// </summary>
        public override void Alter(object[] objs)
        {
            // base.Alter reads no slots, so this class's values start at index 0.
            base.Alter(objs);
            m_CharacterID = (int)objs[0];
            content = objs[1] as string;
            m_bBubble = (bool)objs[2];
            m_LastTime = (int)objs[3];
            m_AudioID = (int)objs[4];
            m_SpeakerType = (int)objs[5];
            m_Side = (int)objs[6];
            // BIsStop and DialogType come last in the array, as they do in the XML. Keep this
            // order in step with whoever builds objs.
            m_bIsStop = (bool)objs[7];
            m_DialogType = (int)objs[8];
        }

        /// <summary>
        /// 写入流
        /// </summary>
        /// <param name="sw"></param>
        public override void Export(StreamWriter sw)
        {
            // Adds character ID, content, bubble flag, duration and audio ID as lines after the
            // base output. A null content still yields an empty line, because concatenating null
            // with "\n" gives "\n". The bubble flag is written as True or False.
            base.Export(sw);
            sw.Write(m_CharacterID.ToString() + "\n");
            sw.Write(content + "\n");
            sw.Write(m_bBubble.ToString() + "\n");
            sw.Write(m_LastTime.ToString() + "\n");
            sw.Write(m_AudioID + "\n");
        }

        /// <summary>
        /// 信息
        /// </summary>
        /// <returns></returns>
        public override string Info()
        {
            // The arguments are indexed out of order: the speaker label is argument 5 but is
            // printed first. SpeakerType 0, 1 and any other value map to three fixed labels, and
            // Side 0 prints left while any other value prints right. For example, SpeakerType 2
            // with Side 1 shows the third label and right.
            return base.Info() + string.Format("SpeakerType={5},CharacterID={0},content={1},bubble={2},duration={3},audioID={4}, side={6},BIsStop ={7}", m_CharacterID, content, m_bBubble.ToString(), m_LastTime, m_AudioID, (SpeakerType == 0 ? "玩家" : (SpeakerType == 1 ? "NPC" : "怪物")), (m_Side == 0 ? "left" : "right"), BIsStop);
        }

        /// <summary>
        /// 输出
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="tabCount"></param>
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            // Appends keyed fields at the caller's indent. Each line ends with a comma, which Lua
            // table constructors accept after the last field as well.
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "characterID = " + m_CharacterID.ToString() + ",\n");
            // Content goes through LuaManager.Escape before being wrapped in double quotes.
            sw.Write(LuaManager.Tabs(tabCount) + "content = \"" + LuaManager.Escape(content) + "\",\n");
            // ToLower turns the .NET True/False into Lua's true/false, so the field is a Lua
            // boolean rather than an undefined name.
            sw.Write(LuaManager.Tabs(tabCount) + "bubble = " + m_bBubble.ToString().ToLower() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "time = " + m_LastTime.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "audioID = " + m_AudioID.ToString() + ",\n");
        }

        /// <summary>
        /// 输出xml
        /// </summary>
        /// <param name="tw"></param>
        public override void Write(TextWriter tw)
        {
            // WriteLine with a format string fills {0} the way String.Format does, using the
            // writer's format provider, so bools print as True or False. dialogtype is read
            // through the property, so a stored 0 is written as 1.
            base.Write(tw);
            tw.WriteLine("<!--目标ID-->");
            tw.WriteLine("<id>{0}</id>", m_CharacterID);
            tw.WriteLine("<!--true 气泡对话 false半身对话-->");
            tw.WriteLine("<isbubble>{0}</isbubble>", m_bBubble);
            tw.WriteLine("<!--对话时长-->");
            tw.WriteLine("<time>{0}</time>", m_LastTime);
            tw.WriteLine("<!--音频ID-->");
            tw.WriteLine("<audioid>{0}</audioid>", m_AudioID);
            tw.WriteLine("<!--对话内容-->");
            tw.WriteLine("<content>{0}</content>", content);
            tw.WriteLine("<!--方向-->");
            tw.WriteLine("<side>{0}</side>", m_Side);
            tw.WriteLine("<!--对话人物类型-->");
            tw.WriteLine("<speakertype>{0}</speakertype>", SpeakerType);
            tw.WriteLine("<!--停止玩家操作-->");
            tw.WriteLine("<isstop>{0}</isstop>", BIsStop);
            tw.WriteLine("<!--对话类型-->");
            tw.WriteLine("<dialogtype>{0}</dialogtype>", DialogType);
        }
    }


    /// <summary>
    /// 角色动作
    /// </summary>
    [XmlInclude(typeof(CharacterAction))]
    public class CharacterAction : ExeEvents
    {
        /// <summary>
        /// Character animation event with a target ID, action name, play mode and actor type, taken
        /// from Alter slots 0 to 3.
        /// </summary>
        private int m_ID;//目标ID
        private string m_Action;//动作
        private int m_PlayType;//播放类型  1 单次；2 循环
        /// <summary>
        /// Actor category. Info maps 0, 1 and other values to the same three labels Dialog uses for
        /// its speaker. Only Info and Write output this value.
        /// </summary>
        private int m_ActorType;

        /// <summary>
        /// 目标ID
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// 动作
        /// </summary>
        public string Action
        {
            get { return m_Action; }
            set { m_Action = value; }
        }

        /// <summary>
        /// 播放类型
        /// </summary>
        public int PlayType
        {
            get { return m_PlayType; }
            set { m_PlayType = value; }
        }

        public int ActorType
        {
            get { return m_ActorType; }
            set { m_ActorType = value; }
        }

        /// <summary>
        /// XmlSerializer uses this constructor and then fills ID, Action, PlayType and ActorType
        /// through the public setters.
        /// </summary>
        public CharacterAction()
        {

        }

        /// <summary>
        /// 构造初始方法数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="global"></param>
        /// <param name="objs"></param>
        public CharacterAction(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        /// <summary>
        /// 重新设置相关参数
        /// </summary>
        /// <param name="objs"></param>
        public override void Alter(object[] objs)
        {
            // A wrong boxed type in slot 0, 2 or 3 throws InvalidCastException.
            base.Alter(objs);
            m_ID = (int)objs[0];
            // as turns a non-string slot into null. Export and ToLua then call ToString on it,
            // which throws NullReferenceException, so slot 1 must hold a string.
            m_Action = objs[1] as string;
            m_PlayType = (int)objs[2];
            m_ActorType = (int)objs[3];
        }

        /// <summary>
        /// 输出到流
        /// </summary>
        /// <param name="sw"></param>
        public override void Export(StreamWriter sw)
        {
            // Writes ID, action and play type, one per line, after the base output.
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
            sw.Write(m_Action.ToString() + "\n");
            sw.Write(m_PlayType.ToString() + "\n");
        }

        /// <summary>
        /// 信息
        /// </summary>
        /// <returns></returns>
        public override string Info()
        {
            // The actor label is argument 3 but is printed first. PlayType 1 prints once and any
            // other value prints circulate, so both 2 and an unset 0 show circulate.
            return base.Info() + string.Format("ActionType={3}, CharacterID={0},ActionID={1},playType={2}", m_ID, m_Action, (m_PlayType == 1 ? "once" : "circulate"), (m_ActorType == 0 ? "玩家" : (m_ActorType == 1 ? "NPC" : "怪物")));
        }
        
        /// <summary>
        /// 输出
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="tabCount"></param>
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            // Fields are keyed, so readers of the Lua table find them by name. action is emitted
            // as a quoted string and playType as a bare number.
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "action = \"" + m_Action.ToString() + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "playType = " + m_PlayType.ToString() + ",\n");
        }

        /// <summary>
        /// 写到xml
        /// </summary>
        /// <param name="tw"></param>
        public override void Write(TextWriter tw)
        {
            // Writes four elements. playtype is the raw number, which the XML comment beside it
            // glosses as 2 for loop and 1 for once.
            base.Write(tw);
            tw.WriteLine("<!--目标角色-->");
            tw.WriteLine("<id>{0}</id>",m_ID);
            tw.WriteLine("<!--目标动作-->");
            tw.WriteLine("<action>{0}</action>", m_Action);
            tw.WriteLine("<!--播放方式 2循环 1单次-->");
            tw.WriteLine("<playtype>{0}</playtype>", m_PlayType);
            tw.WriteLine("<!--动作人物类型-->");
            tw.WriteLine("<actortype>{0}</actortype>", m_ActorType);
        }
    }

    /// <summary>
    /// control 操作
    /// </summary>
    [XmlInclude(typeof(ControllerOperation))]
    public class ControllerOperation : ExeEvents
    {
        /// <summary>
        /// Controller event that holds only an ID. Whether it opens or closes comes from Type, not
        /// from any field.
        /// </summary>
        private int m_ID;

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public ControllerOperation()
        {

        }
        /// <summary>
        /// 构造初始信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="global"></param>
        /// <param name="objs"></param>
        public ControllerOperation(EventType type, bool global,object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        /// <summary>
        /// 重新设置当前数据
        /// </summary>
        /// <param name="objs"></param>
        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // Slot 0 must be a boxed int, or the unboxing throws.
            m_ID = (int)objs[0];
        }

        /// <summary>
        /// 写入流
        /// </summary>
        /// <param name="sw"></param>
        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
        }

        /// <summary>
        /// 信息
        /// </summary>
        /// <returns></returns>
        public override string Info()
        {
            return base.Info() + string.Format("ControllerID={0}", m_ID);
        }

        /// <summary>
        /// 输出
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="tabCount"></param>
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
        }

        /// <summary>
        /// 写xml
        /// </summary>
        /// <param name="tw"></param>
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--控制器操作-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
            tw.WriteLine("<!--操作类型 1open 2close-->");
            // isopen is computed from Type at write time: True only when Type is OPENCONTROLLER,
            // False for any other type, written as .NET bool text.
            tw.WriteLine("<isopen>{0}</isopen>", Type == EventType.OPENCONTROLLER);
        }
    }

    /// <summary>
    /// 环境变量设置
    /// </summary>
    [XmlInclude(typeof(SetEnviroment))]
    public class SetEnviroment : ExeEvents
    {
        /// <summary>
        /// Variable assignment event that keeps a name and a value, both as strings.
        /// </summary>
        private string m_VarName;
        private string m_VarValue;

        public string VarName
        {
            get { return m_VarName; }
            set { m_VarName = value; }
        }
        public string VarValue
        {
            get { return m_VarValue; }
            set { m_VarValue = value; }
        }

        /// <summary>
        /// XmlSerializer builds the object here and then sets VarName and VarValue through the
        /// setters. Both stay null until then.
        /// </summary>
        public SetEnviroment()
        {

        }
        /// <summary>
        /// 构造初始信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="global"></param>
        /// <param name="objs"></param>
        public SetEnviroment(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        /// <summary>
        /// 重新设置当前数据
        /// </summary>
        /// <param name="objs"></param>
        public override void Alter(object[] objs)
        {
            // Both slots are read with as, so a null or non-string slot becomes null rather than
            // throwing. An array with fewer than two slots throws IndexOutOfRangeException.
            base.Alter(objs);
            m_VarName = objs[0] as string;
            m_VarValue = objs[1] as string;
        }

        /// <summary>
        /// 写入流
        /// </summary>
        /// <param name="sw"></param>
        public override void Export(StreamWriter sw)
        {
            // A null name or value writes an empty line, since null concatenated with "\n" is just
            // "\n". The output is always two lines after the base output.
            base.Export(sw);
            sw.Write(m_VarName + "\n");
            sw.Write(m_VarValue + "\n");
        }

        /// <summary>
        /// 信息
        /// </summary>
        /// <returns></returns>
        public override string Info()
        {
            return base.Info() + string.Format("Variable={0},Value={1}", m_VarName, m_VarValue);
        }

        /// <summary>
        /// 输出
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="tabCount"></param>
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // Both values are emitted as quoted Lua strings, so numeric-looking text such as 5
            // arrives as "5".
            sw.Write(LuaManager.Tabs(tabCount) + "name = \"" + m_VarName + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "value = \"" + m_VarValue + "\",\n");
        }

        /// <summary>
        /// 写xml
        /// </summary>
        /// <param name="tw"></param>
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--设置环境变量-->");
            tw.WriteLine("<name>{0}</name>", m_VarName);
            tw.WriteLine("<value>{0}</value>", m_VarValue);
        }
    }

    /// <summary>
    /// 环境变量操作
    /// </summary>
    [XmlInclude(typeof(EnviromentOperate))]
    public class EnviromentOperate : ExeEvents
    {
        /// <summary>
        /// Variable operation event with a name, an operator and an operand, all strings. The
        /// operator text is stored and written unchanged; nothing here checks or applies it.
        /// </summary>
        private string m_VarName;
        private string m_Operation;
        private string m_VarValue;

        public string VarName
        {
            get { return m_VarName; }
            set { m_VarName = value; }
        }
        public string Operation
        {
            get { return m_Operation; }
            set { m_Operation = value; }
        }
        public string VarValue
        {
            get { return m_VarValue; }
            set { m_VarValue = value; }
        }

        public EnviromentOperate()
        {

        }
        /// <summary>
        /// 构造初始信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="global"></param>
        /// <param name="objs"></param>
        public EnviromentOperate(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        /// <summary>
        /// 重新设置当前数据
        /// </summary>
        /// <param name="objs"></param>
        public override void Alter(object[] objs)
        {
            // Reads three string slots in the order name, operator, value. For example, {"hp",
            // "+", "10"} gives the Info text Variable=hp,op=+,value=10 after the base summary.
            base.Alter(objs);
            m_VarName = objs[0] as string;
            m_Operation = objs[1] as string;
            m_VarValue = objs[2] as string;
        }

        /// <summary>
        /// 写入流
        /// </summary>
        /// <param name="sw"></param>
        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            // Writes three lines in the same order as Alter's slots. Null fields give empty lines.
            sw.Write(m_VarName + "\n");
            sw.Write(m_Operation + "\n");
            sw.Write(m_VarValue + "\n");
        }

        /// <summary>
        /// 信息
        /// </summary>
        /// <returns></returns>
        public override string Info()
        {
            return base.Info() + string.Format("Variable={0},op={1},value={2}", m_VarName, m_Operation, m_VarValue);
        }

        /// <summary>
        /// 输出
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="tabCount"></param>
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "name = \"" + m_VarName + "\",\n");
            // The Lua key is operator, whereas the XML element for the same value is op.
            sw.Write(LuaManager.Tabs(tabCount) + "operator = \"" + m_Operation + "\",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "value = \"" + m_VarValue + "\",\n");
        }

        /// <summary>
        /// 写xml
        /// </summary>
        /// <param name="tw"></param>
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--环境变量-->");
            tw.WriteLine("<name>{0}</name>", m_VarName);
            tw.WriteLine("<!--运算符-->");
            tw.WriteLine("<op>{0}</op>", m_Operation);
            tw.WriteLine("<!--value-->");
            tw.WriteLine("<value>{0}</value>", m_VarValue);
        }
    }


    /// <summary>
    /// 技能特效事件
    /// </summary>
    [XmlInclude(typeof(PlaySkill))]
    public class PlaySkill : ExeEvents
    {
        /// <summary>
        /// Skill playback event for a character at a Vector2 position, taken from Alter slots 0 to
        /// 2.
        /// </summary>
        private int m_CharacterID;//目标ID
        private int m_SkillID = 0;
        private Vector2 m_Position;

        public int CharacterID
        {
            get { return m_CharacterID; }
            set { m_CharacterID = value; }
        }

        public int SkillID
        {
            get { return m_SkillID; }
            set { m_SkillID = value; }
        }

        public Vector2 Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        public PlaySkill()
        {

        }

        public PlaySkill(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_CharacterID = (int)objs[0];
            m_SkillID = (int)objs[1];
            // as leaves m_Position null when slot 2 holds anything other than a Vector2. Every
            // output method of this class dereferences it, so a null here throws
            // NullReferenceException later in Export, Info, ToLua or Write.
            m_Position = objs[2] as Vector2;
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_CharacterID.ToString() + "\n");
            sw.Write(m_SkillID.ToString() + "\n");
            // The position line is whatever Vector2's ToString produces.
            sw.Write(m_Position.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("CharacterID={0},SkillID={1},Position={2}", m_CharacterID, m_SkillID, m_Position.Info());
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw,tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "characterID = " + m_CharacterID.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "skillID = " + m_SkillID.ToString() + ",\n");
            // The position becomes a nested Lua table. This line opens it, Vector2.ToLua writes
            // its fields one tab deeper, and the closing brace returns to tabCount. With tabCount
            // 2, for example, the inner fields sit at indent 3.
            sw.Write(LuaManager.Tabs(tabCount) + "position = {\n");
            m_Position.ToLua(sw, tabCount + 1);
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--角色ID-->");
            tw.WriteLine("<characterid>{0}</characterid>", m_CharacterID);
            tw.WriteLine("<!--技能ID-->");
            tw.WriteLine("<skillid>{0}</skillid>", SkillID);
            tw.WriteLine("<!--位置-->");
            // The position element wraps whatever Vector2.Write emits, so its child elements are
            // defined by that class.
            tw.WriteLine("<position>");
            m_Position.Write(tw);
            tw.WriteLine("</position>");
        }
    }

    /// <summary>
    /// 召唤怪物
    /// </summary>
    [XmlInclude(typeof(CallMonster))]
    public class CallMonster : ExeEvents
    {
        /// <summary>
        /// Spawn event for a monster ID at a Vector2 position, taken from slots 0 and 1.
        /// </summary>
        private int m_ID;
        private Vector2 m_Position;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public Vector2 Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        public CallMonster()
        {

        }

        /// <summary>
        /// 构造初始化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="global"></param>
        /// <param name="objs"></param>
        public CallMonster(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_ID = (int)objs[0];
            // Slot 1 must hold a Vector2. Otherwise the field is null and every output method
            // below throws when it dereferences it.
            m_Position = objs[1] as Vector2;
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
            sw.Write(m_Position.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("MonsterID={0},Position={1}", m_ID, m_Position.Info());
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // Lua fields are keyed, so writing position before id, unlike the order in Write, does
            // not change how the table is read.
            sw.Write(LuaManager.Tabs(tabCount) + "position = {\n");
            m_Position.ToLua(sw, tabCount + 1);
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--怪物ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
            tw.WriteLine("<!--位置-->");
            tw.WriteLine("<position>");
            m_Position.Write(tw);
            tw.WriteLine("</position>");
        }
    }

    /// <summary>
    /// 召唤矿物
    /// </summary>
    [XmlInclude(typeof(CallMineral))]
    public class CallMineral : ExeEvents
    {
        /// <summary>
        /// Mineral spawn event with an ID, a position and a duration.
        /// </summary>
        private int m_ID;//矿物ID
        private Vector2 m_Position;//位置
        private int m_Time;//持续时间

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public Vector2 Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        public int Time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }

        public CallMineral()
        {

        }

        public CallMineral(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // The slot order is ID, duration, position, while Export writes ID, position,
            // duration, so the two sequences do not line up.
            m_ID = (int)objs[0];
            m_Time = (int)objs[1];
            m_Position = objs[2] as Vector2;
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
            sw.Write(m_Position.ToString() + "\n");
            sw.Write(m_Time.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("MineralID={0},duration={1},position={2}", m_ID, m_Time, m_Position.Info());
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // Same nested-table pattern as the other positioned events: the opening brace, Vector2
            // fields one tab deeper, then the closing brace at this level.
            sw.Write(LuaManager.Tabs(tabCount) + "position = {\n");
            m_Position.ToLua(sw, tabCount + 1);
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "time = " + m_Time.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--矿物ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
            tw.WriteLine("<!--持续时间-->");
            // The XML order is id, time, position, which matches neither Export nor ToLua.
            tw.WriteLine("<time>{0}</time>", m_Time);
            tw.WriteLine("<!--产生位置-->");
            tw.WriteLine("<position>");
            m_Position.Write(tw);
            tw.WriteLine("</position>");
        }
    }

    /// <summary>
    /// 召唤特效
    /// </summary>
    [XmlInclude(typeof(CallSpecialEffect))]
    public class CallSpecialEffect : ExeEvents
    {
        /// <summary>
        /// Effect spawn event. Unlike the other positioned events it uses a Vector3, so slot 2 must
        /// hold a Vector3, or the field is null and the output methods throw.
        /// </summary>
        private int m_ID;
        private int m_Time;//持续时间
        private Vector3 m_Position;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public int Time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }

        public Vector3 Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        public CallSpecialEffect()
        {

        }

        public CallSpecialEffect(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_ID = (int)objs[0];
            m_Time = (int)objs[1];
            m_Position = objs[2] as Vector3;
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
            sw.Write(m_Time.ToString() + "\n");
            // The Export order matches Alter's slots: ID, duration, position.
            sw.Write(m_Position.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("EffectID={0},duration={1},position={2}", m_ID, m_Time, m_Position.Info());
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "time = " + m_Time.ToString() + ",\n");
            // Vector3.ToLua writes the nested fields one tab deeper than this event's own fields.
            sw.Write(LuaManager.Tabs(tabCount) + "position = {\n");
            m_Position.ToLua(sw, tabCount + 1);
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
        }


        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--召唤特效ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
            tw.WriteLine("<!--持续时间-->");
            tw.WriteLine("<time>{0}</time>", m_Time);
            tw.WriteLine("<!--位置-->");
            tw.WriteLine("<position>");
            m_Position.Write(tw);
            tw.WriteLine("</position>");
        }
    }

    /// <summary>
    /// 延迟处理
    /// </summary>
    [XmlInclude(typeof(Delay))]
    public class Delay : ExeEvents
    {
        /// <summary>
        /// Delay event whose length is a double, the only fractional value among these events.
        /// </summary>
        private double m_Time;

        public double Time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }

        public Delay()
        {

        }

        /// <summary>
        /// 构造初始化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="global"></param>
        /// <param name="objs"></param>
        public Delay(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // Unboxing needs a boxed double exactly. objs[0] = 2 (an int) or 2f throws
            // InvalidCastException, while 2.0 works.
            m_Time = (double)objs[0];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            // InvariantCulture keeps a dot as the decimal mark whatever the machine's locale, so
            // 1.5 is written as 1.5 rather than 1,5.
            sw.Write(m_Time.ToString(CultureInfo.InvariantCulture) + "\n");
        }

        public override string Info()
        {
            // Info is display text formatted with the current culture, so on a machine with a
            // comma decimal mark its number can look different from Export, ToLua and Write.
            return base.Info() + string.Format("delayTime = {0}", m_Time);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw,tabCount);
            // Invariant formatting keeps the Lua literal valid. Text such as time = 1,5, would
            // instead be read as time = 1 followed by an extra positional entry 5.
            sw.Write(LuaManager.Tabs(tabCount) + "time = " + m_Time.ToString(CultureInfo.InvariantCulture) + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--延迟时间-->");
            // The value is formatted with InvariantCulture before WriteLine sees it, so the
            // writer's own format provider cannot change it.
            tw.WriteLine("<time>{0}</time>", m_Time.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// 播放音频
    /// </summary>
    [XmlInclude(typeof(PlayAudio))]
    public class PlayAudio : ExeEvents
    {
        /// <summary>
        /// Audio playback event that carries one ID, read from slot 0.
        /// </summary>
        private int m_ID;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public PlayAudio()
        {

        }

        /// <summary>
        /// 构造初始化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="global"></param>
        /// <param name="objs"></param>
        public PlayAudio(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_ID = (int)objs[0];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("AudioID={0}", m_ID);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw,tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--播放音频ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
        }
    }

    /// <summary>
    /// 召唤buff
    /// </summary>
    [XmlInclude(typeof(GetBuff))]
    public class GetBuff : ExeEvents
    {
        /// <summary>
        /// Buff event with the character ID in slot 0 and the buff ID in slot 1, both unboxed as
        /// int.
        /// </summary>
        private int m_CharacterID;
        private int m_BuffID;

        public int CharacterID
        {
            get { return m_CharacterID; }
            set { m_CharacterID = value; }
        }

        public int BuffID
        {
            get { return m_BuffID; }
            set { m_BuffID = value; }
        }

        public GetBuff()
        {

        }

        public GetBuff(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_CharacterID = (int)objs[0];
            m_BuffID = (int)objs[1];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_CharacterID.ToString() + "\n");
            sw.Write(m_BuffID.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("CharacterID={0},BuffID={1}", m_CharacterID, m_BuffID);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw,tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "characterID = " + m_CharacterID.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "buffID = " + m_BuffID.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--角色ID-->");
            tw.WriteLine("<characterid>{0}</characterid>", m_CharacterID);
            tw.WriteLine("<!--Buff-->");
            tw.WriteLine("<buffid>{0}</buffid>", m_BuffID);
        }
    }

    /// <summary>
    /// 模型转换
    /// </summary>
    [XmlInclude(typeof(ShapeShift))]
    public class ShapeShift : ExeEvents
    {
        /// <summary>
        /// Model change event with the target character in slot 0 and the new shape in slot 1.
        /// </summary>
        private int m_TargetID;
        private int m_ShapeID;

        public int TargetID
        {
            get { return m_TargetID; }
            set { m_TargetID = value; }
        }

        public int ShapeID
        {
            get { return m_ShapeID; }
            set { m_ShapeID = value; }
        }

        public ShapeShift()
        {

        }

        /// <summary>
        /// 构造初始化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="global"></param>
        /// <param name="objs"></param>
        public ShapeShift(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_TargetID = (int)objs[0];
            m_ShapeID = (int)objs[1];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_TargetID.ToString() + "\n");
            sw.Write(m_ShapeID.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("TargetID={0},shapeID={1}", m_TargetID, m_ShapeID);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw,tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "targetID = " + m_TargetID.ToString() + ",\n");
            sw.Write(LuaManager.Tabs(tabCount) + "shapeID = " + m_ShapeID.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--目标ID-->");
            // The target ID is written under characterid, the element name PlaySkill and GetBuff
            // use, while its Lua key is targetID.
            tw.WriteLine("<characterid>{0}</characterid>", m_TargetID);
            tw.WriteLine("<!--目标模型ID-->");
            tw.WriteLine("<shapeid>{0}</shapeid>", m_ShapeID);
        }
    }


    /// <summary>
    /// 召唤GFX
    /// </summary>
    [XmlInclude(typeof(GFX))]
    public class GFX : ExeEvents
    {
        /// <summary>
        /// Graphics effect event with a single ID. Its Lua key is gfxID, while the XML element is
        /// id.
        /// </summary>
        private int m_GFXID;

        public int GFXID
        {
            get { return m_GFXID; }
            set { m_GFXID = value; }
        }

        public GFX()
        {

        }

        public GFX(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_GFXID = (int)objs[0];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_GFXID.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("GFX_ID={0}", m_GFXID);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw,tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "gfxID = " + m_GFXID.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--GFXID-->");
            tw.WriteLine("<id>{0}</id>", m_GFXID);
        }
    }

    /// <summary>
    /// 玩家特效
    /// </summary>
    [XmlInclude(typeof(PlayerEffect))]
    public class PlayerEffect : ExeEvents
    {
        /// <summary>
        /// Player effect event that carries one ID, read from slot 0.
        /// </summary>
        private int m_ID;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public PlayerEffect()
        {

        }

        public PlayerEffect(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_ID = (int)objs[0];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("EffectID={0}", m_ID);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--召唤特效ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
        }
    }


    /// <summary>
    /// Entrance event made of an ID plus an open flag, which comes from Type rather than from objs.
    /// </summary>
    [XmlInclude(typeof(Enter))]
    public class Enter : ExeEvents
    {
        private int m_ID;
        private bool m_bIsOpen;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// BIsOpen has a public setter, but every call to Alter overwrites it from Type.
        /// </summary>
        public bool BIsOpen
        {
            get { return m_bIsOpen; }
            set { m_bIsOpen = value; }
        }

        public Enter()
        {

        }

        public Enter(EventType type, bool global,object[] objs)
        {
            Global = global;
            // Type is assigned before Alter because Alter derives BIsOpen from it. Swapping these
            // lines would compute the flag from the old Type value.
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_ID = (int)objs[0];
            // True only for ENTEROPEN; every other event type gives false. Only objs[0] is read
            // from the array.
            BIsOpen = Type == EventType.ENTEROPEN;
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
        }

        public override string Info()
        {
            // Argument 0 is the literal EnterID, and the template adds its own ID after it, so
            // m_ID 7 gives EnterIDID=7 after the base summary.
            return base.Info() + string.Format("{0}ID={1}", "EnterID", m_ID);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--入口ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
            tw.WriteLine("<!--操作类型 1open 2close-->");
            // As in ControllerOperation, isopen is recomputed from Type here rather than read from
            // BIsOpen, and is written as True or False.
            tw.WriteLine("<isopen>{0}</isopen>", Type == EventType.ENTEROPEN);
        }
    }
}
