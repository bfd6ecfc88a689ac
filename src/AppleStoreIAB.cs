using UnityEngine;

public class AppleStoreIAB : MonoBehaviour
{
    public AppleStoreIAB()
    {
    }
}
