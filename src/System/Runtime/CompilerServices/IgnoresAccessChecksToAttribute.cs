/*
 * Declares the assembly-level attribute that names assemblies whose non-public members this
 * assembly accesses.
 */
#pragma warning disable
namespace System.Runtime.CompilerServices {
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    sealed class IgnoresAccessChecksToAttribute : Attribute
    {
        public IgnoresAccessChecksToAttribute(string assemblyName) {}

    } 
}
