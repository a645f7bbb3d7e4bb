/*
 * An empty MonoBehaviour component: it declares no fields and adds no behaviour to its object.
 */
using UnityEngine;

public class chatText : MonoBehaviour
{

}
