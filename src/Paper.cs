using UnityEngine;

public class Paper : MonoBehaviour {
    public static Paper instance;


    //--------------------------------------------------------------------------
    // Register this paper as the one in use.
    void Awake()
    {
        // The last Paper to wake replaces any earlier one.
        instance = this;
    }
}
