/*
 * Empty component: Start and Update do nothing.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
    }
}
