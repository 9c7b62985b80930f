namespace VirtualRobotXMLCOMServer
{
    /// <summary>
    /// Base of every shape a link's body is made of; each draws itself around the current origin.
    /// </summary>
    abstract class DrawableShape
    {
        internal abstract void Draw();
    }
}
