// Stand-in of the SharpUnit unit-test library: a suite is a TestCase whose [UnitTest] methods run
// between SetUp and TearDown; a failed Assert throws TestException.
using System;

namespace SharpUnit
{
    public abstract class TestCase
    {
        public virtual void SetUp() { }

        public virtual void TearDown() { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class UnitTest : Attribute { }

    public class TestException : Exception
    {
        public TestException(string message) : base(message) { }
    }

    public static class Assert
    {
        public static void Equal(object wanted, object got)
        {
            if (!Equals(wanted, got))
                throw new TestException("Expected " + wanted + " but got " + got);
        }
    }
}
