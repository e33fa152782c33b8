/*
 * Moves player two with the left and right arrows and jumps with the up arrow by adding force to a
 * Rigidbody2D. A ddang-tagged trigger re-arms the normal jump, while a trpr-tagged trigger blocks
 * it, arms trprJump and shows trprDown until that jump or the exit.
 */
using UnityEngine;

public class Move_2P : MonoBehaviour
{
    public float speed = 5.0f;
    public float jump = 500.0f;
    public float trprJumpPower = 500.0f;
    public bool trprJump = true;
    public Rigidbody2D r2D;
    public SpriteRenderer trpr;
    public Sprite trprUp, trprDown;
    public Vector3 P2vector;
    public bool jumpStart;

    // Start is called before the first frame update
    void Start()
    {
        trpr.sprite = trprUp;
        P2vector = transform.localScale;//게임 오브젝트의 현재 스케일값이 저장됨(1,1,1)
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplies the scale saved in Start every frame, undoing any other change to it.
        transform.localScale = P2vector;

        if(Input.GetKey(KeyCode.LeftArrow))            
        {
            // Moves speed units per second; at 5 and 60 frames per second that is about 0.083
            // units a frame.
            transform.Translate(Vector2.left * speed * Time.deltaTime); 
        }

        if(Input.GetKey(KeyCode.RightArrow))            
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime); 
        }
        
        // jumpStart stays true from the jump until a ddang trigger is touched again, so the up
        // arrow cannot jump twice in the air.
        if(!jumpStart)
        {    
            if(Input.GetKeyDown(KeyCode.UpArrow))
            {
                jumpStart = true;
                r2D.AddForce(transform.up * jump);
            }
        }

        // trprJumpPower defaults to 500, the same as jump, so only a changed value makes this jump
        // stronger.
        if(!trprJump)
        {    
            if(Input.GetKeyDown(KeyCode.UpArrow))
            {
                trprJump = true;
                r2D.AddForce(transform.up * trprJumpPower);
                trpr.sprite = trprUp;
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

        if(collision.gameObject.tag == "trpr")
        {
            jumpStart = true;
            trprJump = false;
            trpr.sprite = trprDown;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "trpr")
        {
            trprJump = true;
            trpr.sprite = trprUp;
        }
    }
}
