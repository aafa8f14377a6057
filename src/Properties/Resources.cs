namespace MMOEctypeEditor.Properties
{
    /// <summary>
    /// Marks the resources of Properties/Resources.resx (the tree's icons), read by name through
    /// ComponentResourceManager.
    /// </summary>
    public class Resources
    {
    }
}
