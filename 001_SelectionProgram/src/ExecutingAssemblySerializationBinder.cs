/*
 * Redirects type resolution during deserialization so that type names recorded under any assembly
 * name containing "SelectionProgram" are looked up in the currently executing assembly instead.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

internal sealed class ExecutingAssemblySerializationBinder : SerializationBinder {
    public sealed override Type BindToType(string assemblyName, string typeName) {
        string executingAssemblyName = Assembly.GetExecutingAssembly().FullName;
        // This is a substring test, so any assembly name containing that text is remapped,
        // whatever its version or culture.
        if (assemblyName.Contains("SelectionProgram")) {
            assemblyName = executingAssemblyName;
        }
        Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
        return type;
    }
}
