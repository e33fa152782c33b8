/*
 * Moves a player with A and D and jumps with W by adding force to a Rigidbody2D, allowing one jump
 * per contact with a ddang-tagged trigger. This variant has no trampoline jump.
 */
using UnityEngine;

public class Move_1PTT : MonoBehaviour
{
    public float speed = 5.0f;
    public float jump = 500.0f;
    public Rigidbody2D r2D;
    public Vector3 P1vector;
    public bool jumpStart;

    // Start is called before the first frame update
    void Start()
    {
        P1vector = transform.localScale;//게임 오브젝트의 현재 스케일값이 저장됨(1,1,1)
    }

    // Update is called once per frame
    void Update()
    {
        // Restores the scale saved in Start every frame.
        transform.localScale = P1vector;

        if(Input.GetKey(KeyCode.A))            
        {
            transform.Translate(Vector2.left * speed * Time.deltaTime); 
        }

        if(Input.GetKey(KeyCode.D))            
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime); 
        }
        
        // jumpStart stays true until a ddang trigger clears it, so W works only once per landing.
        if(!jumpStart)
        {    
            if(Input.GetKeyDown(KeyCode.W))
            {
                jumpStart = true;
                r2D.AddForce(transform.up * jump);
            }
        }
    }

    //트리거의 충돌감지
    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "ddang")
        {
            jumpStart = false;                
        }

        // A trpr-tagged trigger only sets jumpStart, so W does nothing while touching it.
        if(collision.gameObject.tag == "trpr")
        {
            jumpStart = true;
        }
    }
}
