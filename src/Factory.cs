using UnityEngine;

public class Factory : MonoBehaviour {
    public static Factory instance;

    public GameObject[] agoPrefab;


    //--------------------------------------------------------------------------
    // Register this factory as the one in use.
    void Awake()
    {
        instance = this;
    }


    //--------------------------------------------------------------------------
    // Instantiate the prefab of that type at pos and rot.
    public GameObject Create(SplotObjectType type, Vector3 pos, Quaternion rot)
    {
        // type indexes agoPrefab, so every type used needs a filled slot at its enum value.
        return (GameObject)Instantiate(agoPrefab[(int)type], pos, rot);
    }
}
