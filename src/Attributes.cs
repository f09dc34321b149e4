using System;

namespace UnityEngine.Scripting
{
    // Marks the bindings that the engine's native side answers.
    public class GeneratedByOldBindingsGeneratorAttribute : Attribute {}

    // Marks the members that the engine's native side calls by name.
    public class RequiredByNativeCodeAttribute : Attribute {}
}

namespace UnityEngine.Scripting.APIUpdating {}
namespace UnityEngine.Bindings {}
namespace UnityEngine.SocialPlatforms {}
namespace UnityEngine.Rendering {}
namespace UnityEngineInternal {}

namespace UnityEngine
{
    public class ThreadAndSerializationSafeAttribute : Attribute {}
}

namespace UnityEngine.Internal
{
    public class DefaultValueAttribute : Attribute
    {
        public DefaultValueAttribute(string value) {}
    }

    public class ExcludeFromDocsAttribute : Attribute {}
}
