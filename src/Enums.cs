namespace VirtualRobotXMLCOMServer
{
    /// <summary>
    /// Each value picks a fixed camera placement in World.SetView. World starts at Iso.
    /// </summary>
    internal enum LookAtView
    {
        Iso = 0,
        Front = 1,
        Top = 2,
        Right = 3,
        Back = 4,
        Left = 5,
        Bottom = 6,
        Iso2 = 7,
        Iso3 = 8,
        Iso4 = 9,
    }

    internal enum ShadeModel
    {
        Flat = 0,
        Smooth = 1,
        Wireframe = 2,
    }

    /// <summary>
    /// The shape a link's body is drawn as; public so that XmlSerializer reads it.
    /// </summary>
    public enum LinkShape
    {
        Cube = 0,
        Cylinder = 1,
        Disk = 2,
        Cone = 3,
    }
}
