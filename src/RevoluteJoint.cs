/*
 * Holds one revolute joint's Denavit–Hartenberg parameters and angle limits. Robot reads the
 * offset, angle, length and twist, with angles in degrees, to build each link transform.
 */
namespace VirtualRobotXMLCOMServer
{
    public class RevoluteJoint
    {

        private double jointOffset;
        /// <summary>
        /// The variable joint angle, in degrees; World.UpdateRobot overwrites it.
        /// </summary>
        private double jointAngle;
        private double linkLength;
        private double twistAngle;
        private double jointAngleMin; // in degree
        private double jointAngleMax; // in degree

        public double JointOffset
        {
            get { return jointOffset; }
            set { jointOffset = value; }
        }

        public double JointAngle
        {
            get { return jointAngle; }
            set { jointAngle = value; }
        }

        public double LinkLength
        {
            get { return linkLength; }
            set { linkLength = value; }
        }

        public double TwistAngle
        {
            get { return twistAngle; }
            set { twistAngle = value; }
        }
        public double JointAngleMin
        {
            get { return jointAngleMin; }
            set { jointAngleMin = value; }
        }
        public double JointAngleMax
        {
            get { return jointAngleMax; }
            set { jointAngleMax = value; }
        }

        /// <summary>
        /// Both limits are inclusive: with limits of −170 and 170, an angle of exactly 170 counts
        /// as in range. If min exceeds max, no angle passes.
        /// </summary>
        internal bool JointAngleInRange()
        {
            if (jointAngleMin <= jointAngle && jointAngle <= jointAngleMax)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
