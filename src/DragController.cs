/*
 * Turns vertical swipes into hero moves while the game has started: an upward drag jumps once per
 * gesture, and a downward drag slides and returns to running after SoGiayTruot seconds. BeginDrag
 * records the start point, OnDrag compares each new point against it, and EndDrang re-arms the
 * jump.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


public class DragController : MonoBehaviour
{
    private Vector2 vStart;
    private Vector2 vFinish;
    public HeroController hero;
    public float SoGiayTruot=0.8f;
    /// <summary>
    /// Blocks repeat jumps during one drag; it is cleared only in EndDrang.
    /// </summary>
    private bool isJump;
    public UIInsideGame uisideGame;
    public GameManager gameManager;
    public void BeginDrag(BaseEventData data)
    {
        if(gameManager.IsGameStart == true)
        vStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
    
    public void OnDrag(BaseEventData data)
    {
        if (gameManager.IsGameStart == true)
        {
            vFinish = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float distX = Mathf.Abs(vFinish.x - vStart.x);
            float distY = Mathf.Abs(vFinish.y - vStart.y);
            // Mostly horizontal drags are ignored; an exactly diagonal one falls through to the
            // vertical checks.
            if (distX > distY)
            {
                
            }
            else
            {
                if (vFinish.y > vStart.y)  // vuốt lên
                {
                    if (isJump==false)
                    {
                        isJump = true;
                       
                            hero.HeroJump();
                            hero.HeroReturnRun();
                               
                    }
                   
                }
                else if (vFinish.y < vStart.y)    // vuốt xuống
                {
                    // OnDrag fires for every movement, so a long downward drag calls HeroSlide
                    // again and starts another delayed return each time.
                    hero.HeroSlide();
                    StartCoroutine(HeroReturnRun());

                }
            }
        }
        
    }

    public void EndDrang(BaseEventData data)
    {
        if (gameManager.IsGameStart == true)
        {
            isJump = false;

        }

    }
    public void OnPointerDown(BaseEventData eventData)
    {

    }

    public void ClickClick(BaseEventData eventData)
    {
        
       
    }
    IEnumerator HeroReturnRun()
    {
        yield return new WaitForSeconds(SoGiayTruot);
            hero.HeroReturnRun();
    }
}
