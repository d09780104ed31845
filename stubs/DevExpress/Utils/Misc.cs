// Stand-in for DevExpress.Utils.DeserializationSettings: the stand-in deserializes nothing, so trust lists are kept only.
using System;
using System.Collections.Generic;

namespace DevExpress.Utils
{
    public static class DeserializationSettings
    {
        static readonly HashSet<Type> trusted = new HashSet<Type>();
        public static void RegisterTrustedClass(Type type) => trusted.Add(type);
    }
}
