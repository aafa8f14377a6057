/*
 * Defines the geometry values and region shapes used in a layout config: 3D points, 2D points,
 * rotations, and areas that are either a curve reference or a circle, plus passages built on curve
 * areas. Each type renders itself three ways: a one-line Info string for display, the body of a
 * Lua table via ToLua, and bare XML elements via Write, where the caller writes the surrounding
 * tags. Subclass overrides call the base method first, so the shared area fields always lead the
 * output. The parameterless constructors let XmlSerializer rebuild the objects, because it
 * requires a public parameterless constructor.
 */
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;


namespace MMOEctypeEditor.Config
{
	//坐标
	[XmlInclude(typeof(Vector3))]
	public class Vector3{
		public double x;
		public double y;
		public double z;
        /// <summary>
        /// Leaves the point at the origin, since unset doubles default to 0.
        /// </summary>
        public Vector3()
        {
        }
        public Vector3(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public double Z
        {
            get { return z; }
            set { z = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        public double X
        {
            get { return x; }
            set { x = value; }
        }

        /// <summary>
        /// Puts each coordinate on its own line, so (1, 2.5, 3) gives 1, 2.5 and 3 on three lines,
        /// formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}\n{1}\n{2}",x,y,z);
        }
        /// <summary>
        /// Builds a new instance on every access, so a caller that changes the returned point
        /// cannot alter the zero that others get.
        /// </summary>
        public static Vector3 zero{ get{ return new Vector3(0,0,0);}}

        /// <summary>
        /// The doubled braces are format escapes, so (1, 2, 3) yields {x=1,y=2,z=3}.
        /// </summary>
        public string Info()
        {
            return string.Format("{{x={0},y={1},z={2}}}", x, y, z);
        }
	 	/// <summary>
	 	/// Writes only the key lines of a Lua table body, each indented by tabCount tabs and ending
	 	/// with a comma; the caller writes the enclosing braces, as CircularArea.ToLua does.
	 	/// </summary>
	 	public void ToLua(StreamWriter sw,int tabCount){
			sw.Write (LuaManager.Tabs (tabCount) + "x = " + x.ToString() + ",\n");
			sw.Write (LuaManager.Tabs (tabCount) + "y = " + y.ToString() + ",\n");
			sw.Write (LuaManager.Tabs (tabCount) + "z = " + z.ToString() + ",\n");
		}
		/// <summary>
		/// Emits three sibling elements with no wrapper, so the caller must open and close the
		/// parent element around them.
		/// </summary>
		public void Write(TextWriter tw){
			tw.WriteLine ("<x>{0}</x>",x);
			tw.WriteLine ("<y>{0}</y>",y);
			tw.WriteLine ("<z>{0}</z>",z);
		}
	}
    [XmlInclude(typeof(Vector2))]
    public class Vector2{
		public double x;
		public double y;
        public Vector2(double x,double y)
        {
            this.x = x;
            this.y = y;
        }
        public Vector2()
        {
        }
		public static Vector2 zero{ get{ return new Vector2(0,0);}}
		public double Y
		{
			get { return y; }
			set { y = value; }
		}
        public double X
        {
            get { return x; }
            set { x = value; }
        }
		/// <summary>
		/// Adds the two vectors component by component into a new object: (1, 2) + (3, 4) gives (4,
		/// 6), and neither operand is changed; a null operand throws NullReferenceException.
		/// </summary>
		public static Vector2 operator + (Vector2 lhs,Vector2 rhs){
			return new Vector2{x = lhs.x + rhs.x,y = lhs.y + rhs.y};
		}
        public override string ToString()
        {
            return string.Format("{0}\n{1}",x,y);
        }

        public string Info()
        {
            return string.Format("{{x={0},y={1}}}", x, y);
        }
		 public void ToLua(StreamWriter sw,int tabCount){
			sw.Write (LuaManager.Tabs (tabCount) + "x = " + x.ToString() + ",\n");
			sw.Write (LuaManager.Tabs (tabCount) + "y = " + y.ToString() + ",\n");
         }
        public void Write(TextWriter tw)
        {
            tw.WriteLine ("<x>{0}</x>",x);
			tw.WriteLine ("<y>{0}</y>",y);

        }
	}

    [XmlInclude(typeof(Rotation))]
    public class Rotation
    {
        public double x;
        public double y;
        public double z;
        public Rotation()
        {
        }
        public double Z
        {
            get { return z; }
            set { z = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        public double X
        {
            get { return x; }
            set { x = value; }
        }
        /// <summary>
        /// z defaults to 0, so new Rotation(10, 90) is (10, 90, 0).
        /// </summary>
        public Rotation(double x, double y,double z=0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public override string ToString()
        {
            return string.Format("{0}\n{1}\n{2}", x, y, z);
        }

        public string Info()
        {
            return string.Format("{{x={0},y={1},z={2}}}", x, y, z);
        }
        public void ToLua(StreamWriter sw,int tabCount){
			sw.Write (LuaManager.Tabs (tabCount) + "x = " + x.ToString() + ",\n");
			sw.Write (LuaManager.Tabs (tabCount) + "y = " + y.ToString() + ",\n");
			sw.Write (LuaManager.Tabs (tabCount) + "z = " + z.ToString() + ",\n");
         }
        public void Write(TextWriter tw)
        {
            tw.WriteLine("<x>{0}</x>", x);
            tw.WriteLine("<y>{0}</y>", y);
            tw.WriteLine("<z>{0}</z>", z);
        }
    }

	[XmlInclude(typeof(Area))]
	public class Area{
		AreaType type;//区域类型
        public AreaType Type
        {
            get { return type; }
            set { type = value; }
        }
		/// <summary>
		/// Holds -1 until a caller or the Passage constructor sets it; Write emits whatever value
		/// is held.
		/// </summary>
		int m_PassageID = -1;
		public int PassageID
		{
			get { return m_PassageID; }
			set { m_PassageID = value; }
		}

        /// <summary>
        /// Builds an area from its type. CURVE expects objs[0] to be a boxed int curve id. CIRCULAR
        /// expects objs[0] to be a Vector2 centre and objs[1] a boxed double radius. Any other type
        /// returns null, so callers must check the result.
        /// </summary>
        public static Area Create(AreaType type,object[] objs)
        {
            if (type == AreaType.CURVE){
                return new CurveArea(type,objs);
            }
            else if (type == AreaType.CIRCULAR)
            {
                return new CircularArea(type,objs);
            }
            return null;
        }
        public Area(){

        }
        /// <summary>
        /// Yields the numeric enum value, while Info uses the enum member name.
        /// </summary>
        public override string ToString()
        {
            return ((int)type).ToString();
        }
        public virtual string Info()
        {
            return type.ToString() + "\tid = " +PassageID + '\t';
        }

		/// <summary>
		/// Writes the type as a qualified Lua enum reference built from the member name, for
		/// example EctypeManager.AreaType.CURVE.
		/// </summary>
		public virtual void ToLua(StreamWriter sw,int tabCount){
			sw.Write (LuaManager.Tabs (tabCount) + "type = EctypeManager.AreaType." +type.ToString() + ",\n");
        }
        public virtual void Write(TextWriter tw)
        {      
            tw.WriteLine("<!--出入口ID-->");
            tw.WriteLine ("<id>{0}</id>",m_PassageID); 
        }
	}

    [XmlInclude(typeof(CurveArea))]
	public class CurveArea : Area{
		int m_CurveID;//曲线区域id
		public int CurveID
		{
			get { return m_CurveID; }
			set { m_CurveID = value; }
		}

        public CurveArea()
        {
        }
        public CurveArea(AreaType type, object[] objs)
        {
            Type = type;
            // Unboxing needs an exact boxed int; a boxed long or a string throws
            // InvalidCastException.
            m_CurveID = (int)objs[0];
        }
        public override string ToString()
        {
             // Gives two lines: the numeric type, then the curve id.
             return ((int)Type).ToString() + "\n" +m_CurveID.ToString(); 
        }
        public override string Info()
        {
            return base.Info() + m_CurveID.ToString();
        }
        public override void ToLua(StreamWriter sw,int tabCount){
			base.ToLua (sw,tabCount);
			sw.Write (LuaManager.Tabs (tabCount) + "m_CurveID = " + m_CurveID.ToString() + ",\n");
		}
        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--曲线区域ID-->");
            tw.WriteLine("<curveid>{0}</curveid>",m_CurveID);
        }
	}

    [XmlInclude(typeof(CircularArea))]
	public class CircularArea : Area{
		Vector2 m_Pos; 		//圆心
		double m_Radius;	//半径
		public Vector2 Pos
		{
			get { return m_Pos; }
			set { m_Pos = value; }
		}

		public double Radius
		{
			get { return m_Radius; }
			set { m_Radius = value; }
		}
        public CircularArea()
        {
        }
        public CircularArea(AreaType type, object[] objs)
        {
            Type = type;
            // objs[0] must be a Vector2, because the as cast stores null otherwise and every
            // output method here reads m_Pos.
            m_Pos = objs[0] as Vector2;
            // Needs a boxed double: a boxed int such as 5 throws InvalidCastException, while 5.0
            // works.
            m_Radius = (double)objs[1];
        }
        public override string ToString()
        {
            // For centre (2, 3) and radius 5 this gives four lines: the type number, 2, 3 and 5,
            // because Vector2.ToString already splits x and y onto separate lines.
            return ((int)Type).ToString()+ "\n" + m_Pos.ToString() 
                + "\n" +m_Radius.ToString();
        }
        public override string Info()
        {
            return base.Info() + string.Format("{{x={0},y={1}}},r={2}", m_Pos.x.ToString(), m_Pos.y.ToString(), m_Radius.ToString());
        }
        /// <summary>
        /// With tabCount 1 the output is the type line, then position = { at one tab, x and y at
        /// two tabs, the closing }, at one tab, and radius last. This keeps the nested table valid
        /// Lua.
        /// </summary>
        public override void ToLua(StreamWriter sw,int tabCount){
           base.ToLua (sw, tabCount);
			sw.Write (LuaManager.Tabs (tabCount) + "position = {\n");
			m_Pos.ToLua (sw, tabCount + 1);
			sw.Write (LuaManager.Tabs (tabCount)  + "},\n");
			sw.Write (LuaManager.Tabs (tabCount) + "radius = " + m_Radius.ToString() + ",\n");
         }

		/// <summary>
		/// The elements come in this order: id from Area.Write, then position wrapping the x and y
		/// elements, then radius.
		/// </summary>
		public override void Write(TextWriter tw){
			base.Write (tw);
			tw.WriteLine ("<!--圆形区域圆心-->");
			tw.WriteLine ("<position>");
			m_Pos.Write (tw);
			tw.WriteLine ("</position>");
			tw.WriteLine ("<!--圆形区域半径-->");
			tw.WriteLine ("<radius>{0}</radius>",m_Radius);
		}
	}

    /// <summary>
    /// A curve area that also records the layout it links to. Only Write is overridden, so Info and
    /// ToLua give the same text as the inherited CurveArea methods.
    /// </summary>
    [XmlInclude(typeof(Passage))]
    public class Passage : CurveArea
    {
        int m_LinkedLayout;//连接地图id即
        public int LinkedLayout
        {
            get { return m_LinkedLayout; }
            set { m_LinkedLayout = value; }
        }

        public Passage()
        {                   
        }
        /// <summary>
        /// Sets values through the properties and leaves Type at the enum's default value.
        /// </summary>
        public Passage(int passageID, int curveID, int linkedLayoutID)
        {
            PassageID = passageID;
            CurveID = curveID;
            LinkedLayout = linkedLayoutID;
        }

		/// <summary>
		/// Writes id, then curveid, then linkedlayout, because each level calls its base first.
		/// </summary>
		public override void Write (TextWriter tw)
		{
			base.Write (tw);
			tw.WriteLine ("<!--连接版面ID-->");
			tw.WriteLine ("<linkedlayout>{0}</linkedlayout>",LinkedLayout);
		}
    }
}
