using UnityEngine;

public enum SplotObjectType
{
    None = 0,
    Pencil = 1,
    Pen_R = 2,
    Pen_G = 3,
    Pen_B = 4,
    Marker = 5,
    Inkpot = 6,
    Correcto = 7,
    Tack = 8,
    Droplet = 9,
    DropletBlack = 10,
};

public class Tack : MonoBehaviour {
    private const float CSEC_ALOFT = 0.7f;
    private const float CSEC_RELOAD_DELAY = 0.05f;

    public GameObject goTack;

    public Color[] acolor;

    public float Z_SPEED;         // a_z
    public static Vector3 START_POS;

    private Vector3 velocity;       // v
    private bool fFired;
    private bool fDead;
    private float csecReloading;

    public float keyMoveSensitivity = 4.0f;  // how far the tack moves when pressing left or right key
    
    private Vector3 prevMousePosition;


    /// <summary>
    /// The fDead guard means a tack creates at most one replacement, even if this is called again
    /// before the deferred Destroy removes it.
    /// </summary>
    public void DestroyAndReload()
    {
        if (fDead)
            return;

        fDead = true;
        // The replacement starts at this tack's current x, so the aim does not jump.
        TryANewTack(transform.position.x);

        Destroy(gameObject);
    }


    //--------------------------------------------------------------------------
    // Called once a frame: moves the tack to the input's x.
    void Update()
    {
        Vector3 pos = transform.position;
        pos.x = InputToTackX(false);
        transform.position = pos;
    }


    //--------------------------------------------------------------------------
    // Instantiate a new tack and initialize it like we start from nothing
    void TryANewTack(float xStart)
    {
        Vector3 pos = START_POS;
        pos.x = xStart;
        
        Quaternion rot = Quaternion.AngleAxis(270.0f, Vector3.right);
        GameObject goTackNew = Factory.instance.Create(SplotObjectType.Tack, pos, rot);

        Tack tack = (Tack)goTackNew.GetComponent(typeof(Tack));
        tack.fFired = false;
        tack.velocity = Vector3.zero;
        tack.csecReloading = CSEC_RELOAD_DELAY;

        // Prevent from firing for a while. Otherwise the player may get confused
        // upon destruction.
        tack.ForceToStick();

        Transform meshTack = goTackNew.transform.Find("tack/tack_body/mesh");
        // change color
        int iColor = Random.Range(0, acolor.Length);
        meshTack.renderer.material.color = acolor[iColor];
    }


    //--------------------------------------------------------------------------
    // Force the tack to handle the current mouse movement as nothing has happened.
    // Used when a new tack is created and we need to prevent from firing
    // a new tack for a while.
    public void ForceToStick()
    {
        // Storing the current position makes the next InputToTackX see no mouse change, so the
        // mouse must move again before it steers.
        prevMousePosition = Input.mousePosition;
    }


    //--------------------------------------------------------------------------
    // Receives the current mouse movement, or the horizontal key input when the
    // mouse has not moved, and converts it to the tack's X-coordinate.
    // Returns the current tack's x if there is no input.
    float InputToTackX(bool fForceToStick)
    {
        Bounds bounds = Paper.instance.renderer.bounds;

        float xCurrent = transform.position.x;
        float xTackAbove = xCurrent;

        // Mouse movement takes priority. Keys are read only in frames where the mouse stays still.
        if ( prevMousePosition != Input.mousePosition ) {
            prevMousePosition = Input.mousePosition;

            Ray ray = Camera.mainCamera.ScreenPointToRay ( Input.mousePosition );

            RaycastHit hit = new RaycastHit();
            // The ray only hits colliders on layer 8, up to 1000 units away. On a miss, x stays
            // unchanged.
            int layerMask = ( 1 << 8 );

            if ( Physics.Raycast ( ray, out hit, 1000.0f, layerMask ) ) {
                xTackAbove = Mathf.Clamp(hit.point.x, bounds.min.x, bounds.max.x);
            }

        } else {
            float keyMove = Input.GetAxis ("Horizontal");

            if ( keyMove != 0f ) {
                // For example, at x 1 with half a key press and a sensitivity of 4, x becomes 3,
                // then it is clamped to the paper.
                xTackAbove = xCurrent  + keyMove * keyMoveSensitivity;
                xTackAbove = Mathf.Clamp ( xTackAbove, bounds.min.x, bounds.max.x );
            }
        }
            

        return xTackAbove;
    }


}
