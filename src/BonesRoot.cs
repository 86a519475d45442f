// On a role model's bone node: Root is the role's root object (the one with RoleAnimationControler).
using UnityEngine;

public class BonesRoot : MonoBehaviour
{
    public GameObject Root;
}
