using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerController : NetworkBehaviour {

    //Localmente se sac el instance del player local cuando le hace falta al gui
    private static PlayerController _instance;
    public static PlayerController Instance {get { return _instance; } }

    private const float SPEED = 250;
    private const float ANIM_SPEED = .8f;
    private const int MAX_LIFES = 2;
    private const int MAX_ENERGIES = 5;
    public bool canMove;
    //Variables controladas desde el servidor

    [SyncVar] public Vector2 _heading;

    [SyncVar] public int _lifes;
    [SyncVar] public int _energy;

    [SerializeField] private GameObject attackPrefab;

    private SpriteRenderer _avatar;
    private Animator _animator;

    private bool _fireLock;

    private Rigidbody2D _rigidbody;

    //Localmente no se usa
    [SyncVar] private Transform _transform;
    [SyncVar] private Vector2 _velocity;
    private enum HeadDir { DOWN = 0, UP, LEFT, RIGHT }

    //Se llama en este orden - MODO CLIENTE
    private void Awake() {
        _rigidbody = GetComponent<Rigidbody2D>();
        _transform = GetComponent<Transform>();
        _avatar = GetComponent<SpriteRenderer>();
        _animator = GetComponent<Animator>();
        _animator.speed = ANIM_SPEED;
        
    }
    private void Start() {
        _lifes = MAX_LIFES;
        _energy = MAX_ENERGIES;
        _heading = Vector2.down;
        canMove = true;
        _fireLock = false;
    }
    private void FixedUpdate() {

        if (!isLocalPlayer) return;

        //Este metodo no se llama a los clientes remotos
        //No se llama tampoco en el servidor, u sea este metodo se ejecuta
        //unicamente en el proyecto del cliente (instancia local del objeto)

        GUIController.Instance.m_lifeBar.SetUnits(_lifes);
        GUIController.Instance.m_lifeEnergy.SetUnits(_energy);

        Movement();

        float fire = Input.GetAxis("Fire1");

        if (fire > 0 && !_fireLock && (_energy > 0)) {
            CmdTakeEnergy(1);
            _fireLock = true;
            CmdAttack();
        }
        if(fire == 0)
            _fireLock = false;
    }
    private void Movement() {
        //Input Handling
        CmdSetVelocity(Vector2.zero); // los clientes mandan estos comandos, Local
        _rigidbody.velocity = _velocity;
        float h = Input.GetAxisRaw("Horizontal");
        float v = Input.GetAxisRaw("Vertical");
        float lh = Input.GetAxisRaw("LookHorizontal");
        float lv = Input.GetAxisRaw("LookVertical");

        /*************** VELOCITY **************/
        //Este if es para que el jefes no se mueva
        if(canMove == true){
            CmdSetVelocity(new Vector2(h, v) * SPEED * Time.fixedDeltaTime); // los clientes mandan estos comandos
            _rigidbody.velocity = _velocity;
        } else{
            _animator.SetFloat("Speed", 0);
            _rigidbody.velocity = _velocity;
            return;
        }

        if (h != 0 || v != 0) {
            float hh = Mathf.Abs(h);
            float vv = Mathf.Abs(v);

            float final = (hh > vv) ? hh : vv;

            _animator.SetFloat("Speed", final);

        } else {
            _animator.SetFloat("Speed", 0);
        }
        if (lh != 0 && lv != 0) {
            return;
        }
        /*************** HEADING **************/
        if (lh > 0 || (h > 0 && _heading != Vector2.right)) {
            CmdSetHeading(Vector2.right); // los clientes mandan estos comandos
            _animator.SetInteger("Heading", (int)HeadDir.RIGHT);
        } else if (lh < 0 || (h < 0 && _heading != Vector2.left)) {
            CmdSetHeading(Vector2.left); // los clientes mandan estos comandos
            _animator.SetInteger("Heading", (int)HeadDir.LEFT);
        } else if (lv > 0 || (v > 0 && _heading != Vector2.up)) {
            CmdSetHeading(Vector2.up); // los clientes mandan estos comandos
            _animator.SetInteger("Heading", (int)HeadDir.UP);
        } else if (lv < 0 || (v < 0 && _heading != Vector2.down)) {
            CmdSetHeading(Vector2.down); // los clientes mandan estos comandos
            _animator.SetInteger("Heading", (int)HeadDir.DOWN);
        }

        
    }

    /****************************** ATTACK **********************************/
    [Command] // -------- MODO SERVIDOR
    private void CmdAttack() {
        GameObject attack = Instantiate(attackPrefab,
             (_transform.position - Vector3.up*.5f) + new Vector3(_heading.x, _heading.y, 0) * 5,
            Quaternion.Euler(new Vector3(0, 
                                        0, 
                                        ((_heading.x - 1)*90*_heading.x) + (_heading.y*90))));
        NetworkServer.Spawn(attack);

        Destroy(attack, .2f);
    }
    
 /**************************** MOVEMENT *************************************/
    [Command] // -------- MODO SERVIDOR
    private void CmdSetHeading(Vector2 heading) {
        if (heading != Vector2.right && heading != Vector2.left &&
            heading != Vector2.up && heading != Vector2.down) {
            return;
        }
        RpcSetHeading(heading);
    }
    [Command]
    private void CmdSetVelocity(Vector2 velocity) {
        float maxAxis = SPEED * Time.fixedDeltaTime;
        float x = float.IsNaN(velocity.x) ? 0f : Mathf.Clamp(velocity.x, -maxAxis, maxAxis);
        float y = float.IsNaN(velocity.y) ? 0f : Mathf.Clamp(velocity.y, -maxAxis, maxAxis);
        RpcSetVelocity(new Vector2(x, y));
    }
    //Todos los clientes reciben esto
    [ClientRpc] // -------- MODO CLIENTE
    private void RpcSetHeading(Vector2 heading) {
        _heading = heading;
    }
    [ClientRpc]
    private void RpcSetVelocity(Vector2 velocity) {
        _velocity = velocity;
    }
    /************************* ENERGY ****************************/
    [Command] // -------- MODO SERVIDOR
    private void CmdTakeEnergy(int amount) { // el server modifica el valor de destino y actualiza el syncvar, tal sincard por eventos
        if (amount < 0) {
            return;
        }
        _energy = Mathf.Max(_energy - amount, 0);
    }
    [ClientRpc] // -------- MODO CLIENTE
    private void RpcTakeEnergy(int amount) {
        //Esta actualizacion la hace todo dios (builded y local)
        _energy = _energy - amount;
        if (_energy < 0) {
             _energy = 0;
        }
       
    }
    /******************************************************/
    public void TakeEnergy(int amount)
    {
        canMove = false;
        Invoke("UnStone",3f);

        if (!isServer) {
            return;
        }
        _energy = _energy - amount;
        if (_energy <= 0) {
            _energy = 0;
        }
    }
    public void TakeDamage(int amount) {
        if (!isServer) {
            return;
        }
        _lifes = _lifes - amount;
        if (_lifes <= 0) {
            _lifes = 0;
        }
    }

    /******************** LOCAL PLAYER ***************************/

    public override void OnStartLocalPlayer()
    {
        _instance = this;
    }

    void OnGUI()
    {
        if (isLocalPlayer)
        {
            GUI.Label(new Rect(0, 0, 50, 20), _lifes.ToString());
        }
    }
    void UnStone()
    {
        canMove = true;
    }


}
