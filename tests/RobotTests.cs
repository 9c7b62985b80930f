/*
 * Checks Robot.GetDHMatrix on one revolute joint turned 90 degrees.
 */
using OpenTK;
using Xunit;

namespace VirtualRobotXMLCOMServer.Tests
{
    public class RobotTests
    {
        [Fact]
        public void GetDHMatrixPutsTheLinkLengthAlongTheTurnedXAxis()
        {
            Robot robot = new Robot();
            robot.Joints.Add(new RevoluteJoint { JointAngle = 90, TwistAngle = 0, LinkLength = 100 });
            Matrix4d matrix = Matrix4d.Identity;

            robot.GetDHMatrix(ref matrix, 0);

            // The turn sends x onto y, so the 100 length lands in M42 and row 1 reads (0, 1).
            Assert.Equal(0, matrix.M41);
            Assert.Equal(100, matrix.M42);
            Assert.Equal(0, matrix.M11);
            Assert.Equal(1, matrix.M12);
        }
    }
}
