/*
 * Moves the main camera from pointer input, checking mouse and touch every frame. A left-button
 * mouse drag pans the camera against the mouse motion. A one-finger touch records where it began
 * and, when it ends or is canceled, sorts the swipe into a gDefine.Direction that is only logged.
 * Two or more fingers move the camera along its own forward axis. m_screenPos carries the start
 * position from the Began frame to the Ended frame.
 */
using UnityEngine;

public class gDefine 
{
    public enum Direction
    {
        Up,
        Down,
        Left,
        Right
    };
}

public class ToucnMove : MonoBehaviour 
{
    private Vector2 m_screenPos = new Vector2();
	
	// Update is called once per frame
	void Update () 
    {
        /* 電腦設備的觸碰 */
        MouseInput();
        /* 行動設備的觸碰 */
        MobileInput();
	}
    /* 滑鼠設備測試 */
    void MouseInput()
    {
        /* 座標軸點X */
        float h = Input.GetAxis("Mouse X");
        /* 座標軸點Y */
        float v = Input.GetAxis("Mouse Y");
        /* 觸碰速度 */
        float speed = 6;

        // The axes are zero when the mouse has not moved, so still frames skip the button check.
        // Example: h = 0.5 and deltaTime = 0.02 move the camera -0.06 along its local x, opposite
        // the mouse.
        if(h != 0 || v != 0)
        {
            /* 滑鼠左鍵 */
            if(Input.GetMouseButton(0))
            {
                Camera.main.transform.Translate(new Vector3(-h * Time.deltaTime * speed, -v * Time.deltaTime * speed, 0));
            }
        }
    }
    void MobileInput()
    {
        if(Input.touchCount > 0)
        {
            /* 第一隻手指 */
            if(Input.touchCount == 1)
            {
                if(Input.touches[0].phase == TouchPhase.Began)
                {
                    Debug.Log("Began");
                    /* 觸碰座標 */
                    m_screenPos = Input.touches[0].position;
                }
                else if(Input.touches[0].phase == TouchPhase.Moved)
                {
                    Debug.Log("Moved");
                }
                /* 判斷離開或是取消 */
                if(Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
                {
                    Debug.Log("Ended");
                    
                    Vector2 Endpos = Input.touches[0].position;
                    gDefine.Direction mDirection = HandDirection(m_screenPos, Endpos);
                    Debug.Log("mDirection: " + mDirection.ToString());
                }
            }
            /* 二隻手指 (變焦) */
            else if(Input.touchCount > 1)
            {
                Vector2 pos0, pos1;
                pos0 = new Vector2();
                pos1 = new Vector2();

                Vector2 delta0, delta1;
                delta0 = new Vector2();
                delta1 = new Vector2();

                // Only the first two touches are read. A lifted finger stops the loop, and pos0
                // and delta0 stay zero unless touch 0 moved this frame.
                for(int i = 0;i < 2;i ++)
                {
                    Touch temp = Input.touches[i];
                    /* 若離開要跳出 */
                    if(temp.phase == TouchPhase.Ended)
                    {
                        break;
                    }
                    if(temp.phase == TouchPhase.Moved)
                    {
                        float speed = 0;
                        if(i == 0)
                        {
                            pos0 = temp.position;
                            delta0 = temp.deltaPosition;
                        }
                        else
                        {
                            pos1 = temp.position;
                            delta1 = temp.deltaPosition;

                            // Speed adds the x delta of the rightmost finger to the y delta of the
                            // upper one, so spreading the fingers gives a positive value. Example:
                            // finger 0 at (300,500) moves (+10,+5) and finger 1 sits at (100,200),
                            // so speed = 10 + 5 = 15.
                            if(pos0.x > pos1.x)
                            {
                                speed = delta0.x;
                            }
                            else
                            {
                                speed = delta1.x;
                            }
                            if(pos0.y > pos1.y)
                            {
                                speed += delta0.y;
                            }
                            else
                            {
                                speed += delta1.y;
                            }
                            // Translate with three floats works in the camera's local space, so
                            // this moves it along its view direction.
                            Camera.main.transform.Translate(0, 0, speed * Time.deltaTime);
                        }
                    }
                }
            }
        }
    }

    /* 判斷向量方向 */
    gDefine.Direction HandDirection(Vector2 StartPos, Vector2 EndPos)
    {
        // The dominant axis is picked by comparing absolute differences, and a tie counts as
        // vertical. Touch positions are pixels with the origin at the bottom left, so a larger y
        // is higher on screen. Example: start (100,200) and end (300,250) give dx 200 > dy 50, and
        // start.x < end.x, so the result is Right.
        gDefine.Direction Direction;
        /* 水平方向大於垂直 */
        if(Mathf.Abs(StartPos.x - EndPos.x) > Mathf.Abs(StartPos.y - EndPos.y))
        {
            /* 起始方向比終點大即往左 */
            if(StartPos.x > EndPos.x)
            {
                Direction = gDefine.Direction.Left;
            }
            else
            {
                Direction = gDefine.Direction.Right;
            }
        }
        else
        {
            /* 起始方向比終點大即往下 */
            if(m_screenPos.y > EndPos.y)
            {
                Direction = gDefine.Direction.Down;
            }
            else
            {
                Direction = gDefine.Direction.Up;
            }
        }
        return Direction;
    }
}
