using System.IO;
using System.Xml.Serialization;

namespace MMOEctypeEditor.Config
{
public class MissionKillMonster{ 
    int monsterid;
    public int Monsterid
    {
        get { return monsterid;}
        set { monsterid = value;}        
    }

    /// <summary>
    /// The spelling "enviroment" is also the exported element name, so renaming it changes the
    /// output format.
    /// </summary>
    string enviroment;
    public string Enviroment
    {
        get {return enviroment;}
        set {enviroment = value;}        
    }
    int cnt;
    public int Count
    {
        get {return cnt;}  
        set {cnt = value;}
    }
    /// <summary>
    /// Ends with a newline, so KillMonster.Info puts each mission on its own line.
    /// </summary>
    public string Info(){
        return string.Format("id = {0} ,enviroment = {1} ,count={2}\n",monsterid,enviroment,cnt);
    }
    //xml
    public void Write(TextWriter tw)
    {
		tw.WriteLine("<!--怪物ID-->");
		tw.WriteLine ("<monsterid>{0}</monsterid>",monsterid);
		tw.WriteLine("<!--环境变量-->");
		tw.WriteLine ("<enviroment>{0}</enviroment>",enviroment);
		tw.WriteLine("<!--数量-->");
		tw.WriteLine ("<count>{0}</count>",cnt);      
    }
}
}
