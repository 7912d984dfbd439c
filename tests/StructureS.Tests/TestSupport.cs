using Structures.Helpers;
using Structures.Objects;
using System;
using System.Reflection;
using Xunit;

// DataService is one instance for the whole program, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StructureS.Tests
{
    /// <summary>
    /// Reaches the forms' private fields and protected event raisers, as the window's own wiring
    /// does, and points the working folder at the output folder where the program's data lies.
    /// </summary>
    internal static class TestSupport
    {
        public static void UseOutputFolder()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] arguments)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    return method.Invoke(owner, arguments);
                }
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        public static PartitonItem Item(int row, int column)
        {
            return DataService.Instance.GetPartition().Items.Find(x => x.Row == row && x.Column == column);
        }
    }
}
