/*
 * Saves and loads lists of Chord objects as binary files under APP_DIRECTORY using
 * BinaryFormatter. Reading goes through a binder that resolves each serialized type name and
 * accepts only a limited set of types. Both methods report success as a bool and store the
 * exception type in error on failure. An access-denied exception clears
 * isPersistentDataPathReachable, so later calls return false at once.
 */
using UnityEngine;
using System.Collections.Generic;
using DalriTra;
using CalviNor;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class ChordFileManager : FileManager
{
    /// <summary>
    /// Resolves each type named in the stream by its assembly-qualified name. Names that do not
    /// resolve or fail IsAllowed throw SerializationException, which ends Deserialize.
    /// </summary>
    sealed class ChordSerializationBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Arrays are judged by their element type, delegates are refused, and primitives, enums
        /// and strings are allowed. Generics must come from System.Collections.Generic in the core
        /// library, with every type argument allowed. Anything else must be in Chord's assembly.
        /// For example, List&lt;Chord&gt; passes, while Dictionary&lt;string, Action&gt; fails on
        /// Action.
        /// </summary>
        static bool IsAllowed(System.Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (typeof(System.Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                return true;
            }
            if (type.IsGenericType)
            {
                if (type.Assembly != typeof(object).Assembly || type.Namespace != "System.Collections.Generic")
                {
                    return false;
                }
                foreach (System.Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                return true;
            }
            return type.Assembly == typeof(Chord).Assembly;
        }
    }

    public static bool WriteChordFile(string filename, List<Chord> content)
    {
        Debug.Log("[ChordFileManager]Writing: " + APP_DIRECTORY + filename);
        if (!isPersistentDataPathReachable)
        {
            Debug.Log("[ChordFileManager]Access denied: " + APP_DIRECTORY + filename);
            return false;
        }
        try
        {
            if (!Directory.Exists(APP_DIRECTORY))
            {
                Directory.CreateDirectory(APP_DIRECTORY);
            }
            BinaryFormatter bf = new BinaryFormatter();
            using (FileStream file = File.Create(APP_DIRECTORY + filename))
            {
                bf.Serialize(file, content);
            }
        }
        catch (System.Exception ex)
        {
            error = ex.GetType().ToString();
            if (ex is System.UnauthorizedAccessException)
            {
                isPersistentDataPathReachable = false;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// The content on failure depends on the cause: an unreachable path gives an empty list, a
    /// missing file gives null, and a read or type error gives an empty list. Callers must expect
    /// null when this returns false.
    /// </summary>
    public static bool ReadChordFile(string filename, out List<Chord> content)
    {
        Debug.Log("[ChordFileManager]Reading: " + APP_DIRECTORY + filename);
        if (!isPersistentDataPathReachable)
        {
            Debug.Log("[ChordFileManager]Access denied: " + APP_DIRECTORY + filename);
            content = new List<Chord>();
            return false;
        }

        if (!File.Exists(APP_DIRECTORY + filename))
        {
            error = "File doesn't exist.";
            content = null;
            return false;
        }

        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new ChordSerializationBinder();
            using (FileStream file = File.Open(APP_DIRECTORY + filename, FileMode.Open))
            {
                content = (List<Chord>)bf.Deserialize(file);
            }
        }
        catch (System.Exception ex)
        {
            content = new List<Chord>();
            error = ex.GetType().ToString();
            if (ex is System.UnauthorizedAccessException)
            {
                isPersistentDataPathReachable = false;
            }
            return false;
        }
        return true;
    }
}
