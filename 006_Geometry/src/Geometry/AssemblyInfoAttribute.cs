/*
 * Sets the assembly version and applies a marker attribute that ignores its string argument.
 */
using System;
using System.Reflection;
using Geometry;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyInfo("MIRITIAMath")]

namespace Geometry {
    internal class AssemblyInfoAttribute : Attribute {
        public AssemblyInfoAttribute(string str) {
        }
    }
}
