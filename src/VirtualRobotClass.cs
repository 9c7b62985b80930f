/*
 * Exposes the viewer to COM clients through a dual interface: a client starts a window, pushes
 * joint angles to it and closes it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace VirtualRobotXMLCOMServer
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("1FC4AC0B-992C-497e-B6BE-D33BB9292D91")]
    [ComVisible(true)]
    public interface IVirtualRobotClass
    {
        void StartKUKAKR5Robot();
        void UpdateRobot(double[] thetaArray);
        void DisposeRobot();
    }

    /// <summary>
    /// ClassInterfaceType.None hides the class's own members from COM, so clients see only
    /// IVirtualRobotClass.
    /// </summary>
    [ProgId("RalvaTix.VirtualRobotCOMServer")]
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IVirtualRobotClass))]
    [Guid("D4EDF31B-F792-4d2c-AAC6-8814B98C3CBB")]
    public class VirtualRobotClass : IVirtualRobotClass
    {
        private string robotName;
        private VirtualRobotForm robotForm;
        
        /// <summary>
        /// COM activation needs this public parameterless constructor.
        /// </summary>
        public VirtualRobotClass()
        {}

        public void StartKUKAKR5Robot()
        {
            robotName = "KukaKR5";
            robotForm = new VirtualRobotForm(robotName);
            robotForm.Show();
        }

        /// <summary>
        /// StartKUKAKR5Robot must have run first; otherwise robotForm is null and this call throws,
        /// as does DisposeRobot.
        /// </summary>
        public void UpdateRobot(double[] thetaArray)
        {
            robotForm.UpdateRobot(thetaArray);
            robotForm.InvalidateGLControl();
            
        }

        public void DisposeRobot()
        {
            robotForm.Close();

        }

    }
}
