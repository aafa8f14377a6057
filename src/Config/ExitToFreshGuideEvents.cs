/*
 * 事件
 * 由各种action产生，方便统一处理
 * */

using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MMOEctypeEditor.Config
{
    /// <summary>
    /// An exit open or close event. The constructor sets Type before calling Alter because Alter
    /// derives BIsOpen from Type: EXITOPEN gives true, and any other type gives false.
    /// </summary>
    [XmlInclude(typeof(Exit))]
    public class Exit : ExeEvents
    {
        int m_ID;
        bool m_bIsOpen;
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public bool BIsOpen
        {
            get { return m_bIsOpen; }
            set { m_bIsOpen = value; }
        }
        public Exit()
        {

        }
        public Exit(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }
        /// <summary>
        /// objs[0] must be a boxed int exit id; base.Alter runs first with the same array.
        /// </summary>
        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_ID = (int)objs[0];
            BIsOpen = Type == EventType.EXITOPEN;
        }

        /// <summary>
        /// Appends the id and a newline after whatever the base export wrote.
        /// </summary>
        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + '\n');
        }

		public override string Info ()
		{
			// The literal ExitID sits directly before ID=, so id 4 appends ExitIDID=4 to the base
			// text.
			return base.Info () + string.Format("{0}ID={1}","ExitID",m_ID);
		}
        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--出口ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
            tw.WriteLine("<!--操作类型 1open 2close-->");
            // The isopen value is computed from Type, not read from m_bIsOpen; a bool prints as
            // True or False.
            tw.WriteLine("<isopen>{0}</isopen>", Type == EventType.EXITOPEN);

        }
    }
    /// <summary>
    /// Holds a monster id and its alert range; ToLua is inherited unchanged.
    /// </summary>
    [XmlInclude(typeof(AlertRange))]
    public class AlertRange : ExeEvents
    {
        //怪物 id  警戒范围
        int m_ID;
        double m_Range;
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public double Range
        {
            get { return m_Range; }
            set { m_Range = value; }
        }
        public AlertRange()
        {
        }
        public AlertRange(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }
        /// <summary>
        /// objs[0] is a boxed int id and objs[1] a boxed double range; a boxed int range such as 3
        /// throws InvalidCastException.
        /// </summary>
        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            ID = (int)objs[0];
            Range = (double)objs[1];
        }

        public override string Info()
        {
            // For id 7 and range 3.5 this appends id = 7,range = 3.5.
            return base.Info() + string.Format("id = {0},range = {1}", ID.ToString(), Range.ToString());
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--怪物ID-->");
            tw.WriteLine("<id>{0}</id>", ID);
            tw.WriteLine("<!--警戒范围-->");
            tw.WriteLine("<range>{0}</range>", Range);

        }

    }

	/// <summary>
	/// Changes the guide: its text, a list of string parameters, whether pathfinding is wanted, and
	/// a target point that is never null when read.
	/// </summary>
	[XmlInclude(typeof(AlterGuide))]
	public class AlterGuide : ExeEvents
	{
		//引导文字  参数 是否需寻路 目标位置
		string content;
		List<string> m_Params = new List<string>();
		bool findPath;
		Vector2 targetPos;

		public string Content{
			get{return content;}
			set{content = value;}
		}
		
		/// <summary>
		/// Array form for XmlSerializer. The getter returns a copy, so changing the returned array
		/// leaves the event unchanged; setting null gives an empty list.
		/// </summary>
		public string[] Params
		{
			get 
			{
				return m_Params.ToArray ();
			}
			set	
			{
				m_Params = value == null? new List<string>():value.ToList ();	
			}
		}

		public bool FindPath{
			get{return findPath;}
			set{findPath = value;}
		}		

		public Vector2 TargetPos{
			// A null target reads as a fresh zero point that is not stored, so changes made to the
			// returned object are lost.
			get{ if(targetPos != null)return targetPos; return Vector2.zero;}
			set{targetPos = value == null?Vector2.zero:value;}
		}
		
		public AlterGuide ()
		{
		}

		public AlterGuide(EventType type,bool global,object[] objs)
		{
			Global = global;
			Type = type;
			Alter(objs);
		}
		/// <summary>
		/// The array must hold the content string at objs[0], a List&lt;string&gt; of parameters at
		/// objs[1], a boxed bool at objs[2], and a Vector2 or null at objs[3]. The list is stored
		/// by reference, so later edits the caller makes to it show up here.
		/// </summary>
		public override void Alter(object[] objs)
		{
			base.Alter(objs);
			content = objs[0] as string;
			m_Params = objs[1] as List<string>;
			FindPath = (bool)objs[2];
			TargetPos = objs[3] as Vector2;
		}

		public override string Info ()
		{
			// The counts label is followed by the content text, for example counts=Go,2
			// params,findPath?True,target={x=0,y=0}.
			return base.Info () + string.Format("counts={0},{1} params,findPath?{2},target={3}",content,m_Params.Count,FindPath.ToString(),TargetPos.Info());
		}
		public void AddParam(string param)
		{
			m_Params.Add (param);
		}
		/// <summary>
		/// RemoveAt throws ArgumentOutOfRangeException when index is negative or not below the
		/// count.
		/// </summary>
		public void RemoveParam(int index)
		{
			m_Params.RemoveAt (index);
		}
		public override void Write (System.IO.TextWriter tw)
		{
			base.Write (tw);
			tw.WriteLine("<!--修改指引文字-->");
			tw.WriteLine ("<content>{0}</content>",content);
			tw.WriteLine("<!--参数-->");
			tw.WriteLine ("<guideparams>");
			// Each parameter becomes one item element inside guideparams, in list order.
			foreach (var p in m_Params) {
				tw.WriteLine ("<item>{0}</item>",p);
			}
			tw.WriteLine ("</guideparams>");
			tw.WriteLine("<!--是否需要寻路-->");
			tw.WriteLine ("<bpathfinding>{0}</bpathfinding>",FindPath.ToString());

			// Reads TargetPos rather than the field, so a null target is written as 0,0.
			tw.WriteLine ("<targetposition>");
			TargetPos.Write (tw);
			tw.WriteLine ("</targetposition>");
		}

	}

   /// <summary>
   /// A kill-monster event with a mission list plus slow-motion and auto-fight settings.
   /// XmlSerializer skips the list field, and the MissionKM array carries the missions instead.
   /// </summary>
   [XmlInclude(typeof(KillMonster))]
   public class KillMonster : ExeEvents
   {
       //任务
       [XmlIgnore]
       public List<MissionKillMonster> missionKM = new List<MissionKillMonster>();

       //for xml
       public MissionKillMonster[] MissionKM 
       {
           get{ return missionKM.ToArray(); }
           // The setter copies the array into a new list; null becomes an empty list, so Info and
           // Write can still iterate.
           set{ missionKM =value==null?new List<MissionKillMonster>():value.ToList(); }
       }

       //慢动作
       bool m_bSlowMotion;
       public bool BSlowMotion
       {
           get { return m_bSlowMotion; }
           set { m_bSlowMotion = value; }
       }

       //慢动作镜头id
       string m_sSlowMotionID;
       public string SSlowMotionID
       {
           get { return m_sSlowMotionID; }
		   // Null passed to the setter is stored as an empty string.
		   set { m_sSlowMotionID = value==null?"":value; }
       }

       //自动战斗 
       bool m_bAutoFight;
       public bool BAutoFight
       {
           get { return m_bAutoFight; }
           set { m_bAutoFight = value; }
       }


       public KillMonster(EventType type, bool global, object[] objs)
       {
           Global = global;
           Type = type;
           Alter(objs);
       }
       /// <summary>
       /// The array must hold a List&lt;MissionKillMonster&gt; at objs[0], a boxed bool for slow
       /// motion at objs[1], the motion id string or null at objs[2], and a boxed bool for auto
       /// fight at objs[3]. The list is kept by reference.
       /// </summary>
       public override void Alter(object[] objs)
       {
           base.Alter(objs);
           missionKM = objs[0] as List<MissionKillMonster>;
           BSlowMotion = (bool)objs[1];
           SSlowMotionID = objs[2] as string;
           BAutoFight = (bool)objs[3];
       }
       //得到所有任务
       public List<MissionKillMonster> GetMissions()
       {
           // Returns the live list, so adding or removing missions through it edits this event
           // directly.
           return missionKM;
       }
       public KillMonster()
       {

       }
       public override string Info()
       {
           StringBuilder output = new StringBuilder();
           output.Append(base.Info());
           // Writes a header, then one line per mission: 2 missions: followed by two
           // MissionKillMonster.Info lines, each ending in a newline.
           output.Append(string.Format("{0} missions:\n", missionKM.Count));
           foreach (var mission in missionKM)
           {
               output.Append(mission.Info());
           }
           return output.ToString();
       }
       public override void Write(TextWriter tw)
       {
           base.Write(tw);
           tw.WriteLine("<missions>");
           // Wraps each mission's elements in an item element inside missions.
           foreach (var m in missionKM)
           {
               tw.WriteLine("<item>");
			   m.Write (tw);
               tw.WriteLine("</item>");
           }
           tw.WriteLine("</missions>");
		   // Bools print as True or False.
		   tw.WriteLine("<slowmotion>{0}</slowmotion>",BSlowMotion);
		   tw.WriteLine("<motionid>{0}</motionid>",SSlowMotionID);
		   tw.WriteLine("<autofight>{0}</autofight>",BAutoFight);
       }
   }

   /// <summary>
   /// Uses the same mission-list pattern as KillMonster but with mineral missions and no extra
   /// settings; missionCM is serialized through the MissionCM array.
   /// </summary>
   [XmlInclude(typeof(CollectMineral))]
   public class CollectMineral : ExeEvents
   {
       //任务
       [XmlIgnore]
       public List<MissionCollectMineral> missionCM = new List<MissionCollectMineral>();

       //for xml
       public MissionCollectMineral[] MissionCM
       {
           get { return missionCM.ToArray(); }
           set { missionCM = value == null ? new List<MissionCollectMineral>() : value.ToList(); }
       }
       public CollectMineral(EventType type, bool global, object[] objs)
       {
           Global = global;
           Type = type;
           Alter(objs);
       }
       public override void Alter(object[] objs)
       {
           base.Alter(objs);
           // objs[0] must be a List<MissionCollectMineral>; it is kept by reference.
           missionCM = objs[0] as List<MissionCollectMineral>;
       }
       //得到所有任务
       public List<MissionCollectMineral> GetMissions()
       {
           return missionCM;
       }

       public CollectMineral()
       {

       }
       public override string Info()
       {
           StringBuilder output = new StringBuilder();
           output.Append(base.Info());
           output.Append(string.Format("{0} missions:\n", missionCM.Count));
           foreach (var mission in missionCM)
           {
               output.Append(mission.Info());
           }
           return output.ToString();
       }
       public override void Write(TextWriter tw)
       {
           base.Write(tw);
           tw.WriteLine("<missions>");
           foreach (var m in missionCM)
           {
               tw.WriteLine("<item>");
               m.Write(tw);
               tw.WriteLine("</item>");
           }
           tw.WriteLine("</missions>");
       }
   }

    /// <summary>
    /// Restores the default guide text. The constructor ignores args and does not call Alter, and
    /// Write emits only the base output, so content never appears in the XML.
    /// </summary>
    [XmlInclude(typeof(ResumeGuide))]
    public class ResumeGuide : ExeEvents
    {
        public string content = "恢复默认引导文字";
        public ResumeGuide()
        {
        }
        public ResumeGuide(EventType type, bool global, object[] args)
        {
            Global = global;
            Type = type;
        }

        public override string Info()
        {
            return base.Info();
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
        }
    }

    /// <summary>
    /// A pathfinding event aimed at a curve id, with accompanying guide text.
    /// </summary>
    [XmlInclude(typeof(PathFinding))]
	public class PathFinding : ExeEvents
	{
		//剧情id
		int curveid;
		public int Curveid
		{
			get {return curveid;}
			set {curveid = value;}
		}
        string m_Content;
        public string Content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }
		public PathFinding ()
		{
		}

		public PathFinding(EventType type,bool global,object[] objs){
			Global = global;
			Type = type;
			Alter (objs);
		}
		/// <summary>
		/// objs[0] is the content string and objs[1] the boxed int curve id; base.Alter runs before
		/// either is read.
		/// </summary>
		public override void Alter(object[] objs)
		{
			base.Alter(objs);
			curveid = (int)objs[1];
            m_Content = objs[0] as string;
		}

		public override string Info ()
		{
            // For curve 12 and content Go this appends target curveid:12 , content=Go.
            return base.Info() + string.Format("target curveid:{0} , content={1}", curveid.ToString(), m_Content);
		}
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--指引内容-->");
            tw.WriteLine("<content>{0}</content>", Content);
            tw.WriteLine("<!--目标位置 -->");
            tw.WriteLine("<curveid>{0}</curveid>", curveid);
        }
	}

	/// <summary>
	/// Holds a monster id, a comparison operator and an HP percentage, plus the same slow-motion
	/// and auto-fight settings as KillMonster.
	/// </summary>
	[XmlInclude(typeof(HPCheck))]
	public class HPCheck : ExeEvents
	{
        //怪物id  大于小于  血百分比  慢动作镜头 是否自动战斗
		private int id;				//怪物ID
		/// <summary>
		/// Holds an operator symbol such as &gt;=; it must be a key of LuaManager.op_mapping for
		/// Write to succeed.
		/// </summary>
		private string op;			//大于小于
		private double percent;		//血百分比
        //慢动作
        private bool m_bSlowMotion;
        //慢动作镜头id
        private string m_sSlowMotionID;
        //是否自动战斗
        private bool m_bAutoFight;
		public int Id
		{
			get {return id;}
			set {id = value;}
		}
		public string Op
		{
			get {return op;}
			set {op = value;}
		}

		public double Percent
		{
			get {return percent;}
			set {percent = value;}
		}




        public string SSlowMotionID
        {
            get { return m_sSlowMotionID; }
            set { m_sSlowMotionID = value == null?"":value; }
        }


        public bool BSlowMotion
        {
            get { return m_bSlowMotion; }
            set { m_bSlowMotion = value; }
        }

        public bool BAutoFight
        {
            get { return m_bAutoFight; }
            set { m_bAutoFight = value; }
        }


        public HPCheck()
		{
		}

		public HPCheck(EventType type,bool global,object[] objs){
			Global = global;
			Type = type;
			Alter(objs);
		}
		/// <summary>
		/// The array must hold a boxed int id at objs[0], the operator string at objs[1], a boxed
		/// double percent at objs[2], a boxed bool at objs[3], the motion id string or null at
		/// objs[4], and a boxed bool at objs[5]. The string cast on objs[1] throws for a
		/// non-string, while a null stays null.
		/// </summary>
		public override void Alter(object[] objs)
		{
			base.Alter(objs);
			id = (int)objs[0];
			op = (string)objs[1];
			percent = (double)objs[2];

            BSlowMotion = (bool)objs[3];
            SSlowMotionID = objs[4] as string;
            BAutoFight = (bool)objs[5];
		}
		public override void Write (TextWriter tw)
		{
			base.Write (tw);
			tw.WriteLine ("<id>{0}</id>", id);
			// Translates the symbol to its name, so >= becomes GREATER_OR_EQUAL. LuaManager.Init
			// must have run first. A symbol outside its six throws KeyNotFoundException, and a
			// null op throws ArgumentNullException.
			tw.WriteLine ("<op>{0}</op>",LuaManager.op_mapping[op]);
			tw.WriteLine ("<percent>{0}</percent>",percent);

            tw.WriteLine("<slowmotion>{0}</slowmotion>", BSlowMotion);
            tw.WriteLine("<motionid>{0}</motionid>", SSlowMotionID);
            tw.WriteLine("<autofight>{0}</autofight>", BAutoFight);
		}
		public override string Info ()
		{
			return base.Info () + string.Format("id={0},op={1},percent={2}",id.ToString(),op,percent.ToString());
		}
	}

	/// <summary>
	/// Moves to a 2D position with a single rotation angle. As in AddDescription, Alter sets the
	/// fields before calling base.Alter. Write is the only one in this file that writes its own
	/// elements before the base output.
	/// </summary>
	[XmlInclude(typeof(Transmit))]
	public class Transmit : ExeEvents
	{
		//位置 旋转
		Vector2 position;
		double rotation;
		public Vector2 Position{
			get {return position;}
			set {position = value;}
		}
		public double Rotation{
			get {return rotation;}
			set {rotation = value;}
		}
        public override void Alter(object[] objs)
        {
            // objs[0] must be a Vector2, since Info and Write read position without a null check,
            // and objs[1] must be a boxed double.
            position = objs[0] as Vector2;
            Rotation = (double)objs[1];
            base.Alter(objs);
        }
		public Transmit(EventType type,bool global,object[] objs){
			Global = global;
			Type = type;
			Alter(objs);
		}
		public Transmit ()
		{

		}
		public override string Info ()
		{
			return base.Info () + string.Format("position={0},rotation = {1}",position.Info(),Rotation.ToString());
		}
        public override void Write(TextWriter tw)
        {
            // The elements come in this order: position with its x and y, then rotation, then the
            // base elements.
            tw.WriteLine("<position>");
            position.Write(tw);
            tw.WriteLine("</position>");
			tw.WriteLine("<rotation>{0}</rotation>",this.Rotation);
            base.Write(tw);
        }

	}

    /// <summary>
    /// Carries no data of its own; each override only forwards to the base class.
    /// </summary>
    [XmlInclude(typeof(ShowGlobalTips))]
    public class ShowGlobalTips:ExeEvents
    {
        public override void Alter(object[] objs)
        {
            base.Alter(objs);
        }
        public ShowGlobalTips(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }
        public ShowGlobalTips()
        {
        }
        public override string Info()
        {
            return base.Info();
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
        }
    }
	[XmlInclude(typeof(AddDescription))]
	public class AddDescription : ExeEvents
	{
		//描述内容
		string m_Content;
		public string Content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}
		/// <summary>
		/// objs[0] is the description text; a non-string leaves Content null.
		/// </summary>
		public override void Alter (object[] objs)
		{
			Content = objs[0] as string;
			base.Alter (objs);
		}
		public AddDescription(EventType type,bool global,object[] objs){			
			Global = global;
			Type = type;
			Alter (objs);
		}
		public AddDescription ()
		{
		}
		public override string Info ()
		{
			return base.Info() + "content:" + Content;
		}
		public override void Write (TextWriter tw)
		{
			base.Write (tw);
			tw.WriteLine("<!--描述内容-->");
			tw.WriteLine ("<content>{0}</content>",Content);
		}
	}

    /// <summary>
    /// Like ShowGlobalTips, it adds no fields and forwards every override to the base.
    /// </summary>
    [XmlInclude(typeof(RemoveDescription))]
    public class RemoveDescription : ExeEvents
    {
        public override void Alter(object[] objs)
        {
            base.Alter(objs);
        }
        public RemoveDescription(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }
        public RemoveDescription()
        {
        }
        public override string Info()
        {
            return base.Info();
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
        }
    }

   [XmlInclude(typeof(SpecialEffect))]
   public class SpecialEffect : ExeEvents
   {
       //是否开启 特效路径
       bool m_bIsOpen;
       string m_Path;
       public bool BIsOpen
       {
           get { return m_bIsOpen; }
           set { m_bIsOpen = value; }
       }
       public string Path
       {
           get { return m_Path; }
           set { m_Path = value; }
       }
       /// <summary>
       /// objs[0] is a boxed bool open flag and objs[1] the effect path string.
       /// </summary>
       public override void Alter(object[] objs)
       {
           base.Alter(objs);
           BIsOpen = (bool)objs[0];
           Path = objs[1] as string;

       }
       public SpecialEffect(EventType type, bool global, object[] objs)
       {
           Global = global;
           Type = type;
           Alter(objs);
       }
       public SpecialEffect()
       {
       }
       public override string Info()
       {
           // For example, this gives path=a,isopen=True after the base text.
           return base.Info() + string.Format("path={0},isopen={1}", Path,BIsOpen);
       }
       public override void Write(TextWriter tw)
       {
           base.Write(tw);
           tw.WriteLine("<!--是否开启-->" );
           tw.WriteLine("<isopen>{0}</isopen>",BIsOpen);
           tw.WriteLine("<!--特效路径-->");
           tw.WriteLine("<path>{0}</path>",Path);
       }
   }

    /// <summary>
    /// Holds a list of MapProCG entries. XmlSerializer skips the list field, and ProCGList carries
    /// it, copying into a new list on set and turning null into an empty list.
    /// </summary>
    [XmlInclude(typeof(ProfessionCG))]
    public class ProfessionCG : ExeEvents
    {
        public MapProCG[] ProCGList
        {
            //for xml 
            get { return m_ListProCG.ToArray(); }
            set { m_ListProCG = value == null?new List<MapProCG>():value.ToList(); }
        }
        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // objs[0] must be a List<MapProCG>; it is stored by reference.
            m_ListProCG = objs[0] as List<MapProCG>;
        }
        [XmlIgnore]
        public List<MapProCG> m_ListProCG = new List<MapProCG>();  
        public ProfessionCG()
        {
        }
        public ProfessionCG(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }
        public override string Info()
        {
            // Follows each entry's Info with a newline and puts the joined text after the base
            // text.
            string result = "";
            foreach(var mpcg in m_ListProCG)
            {
                result = result +mpcg.Info() + "\n";
            }
            return base.Info() + result;
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<professioncgs>");
            foreach (var p in m_ListProCG)
            {
                tw.WriteLine("<item>");
                p.Write(tw);
                tw.WriteLine("</item>");
            }
            tw.WriteLine("</professioncgs>");
        }
    }

    [XmlInclude(typeof(FreshGuide))]
    public class FreshGuide : ExeEvents
    {
        //新手教程id
        int m_GuideID;
        public int GuideID
        {
            get{ return m_GuideID;}
            set{m_GuideID = value;}
        }
        public FreshGuide()
        {
        }
        public FreshGuide(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }
        /// <summary>
        /// objs[0] must be a boxed int guide id.
        /// </summary>
        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            GuideID = (int)objs[0];
        }
        public override string Info()
        {
            return base.Info() + string.Format("guide id = {0}", GuideID);
        }
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine ("<guideid>{0}</guideid>",GuideID);
        }
    }
}
