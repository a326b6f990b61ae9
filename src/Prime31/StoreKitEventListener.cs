using UnityEngine;

#pragma warning disable 612, 618
#if UNITY_5_6_OR_NEWER
#pragma warning disable 0618
#endif

namespace Prime31
{
    public class StoreKitEventListener : MonoBehaviour
    {
    }
}
