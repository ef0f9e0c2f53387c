using System;
using System.Runtime.Serialization;

namespace DigiJay
{
    /// <summary>
    /// Bindet die in LastMidiSettings.mapp gespeicherten Typnamen an die Typen dieses Programms
    /// </summary>
    public class DllBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // This assembly is searched first, whatever assembly the stored name gives. Only names
            // it lacks fall back to the named assembly.
            return typeof(DllBinder).Assembly.GetType(typeName) ?? Type.GetType(typeName + ", " + assemblyName);
        }
    }
}
