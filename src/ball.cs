/*
 * Runs a numbered ball that bullets wear down. spawnAction slides a ball to x = 0 and then drops
 * it, and activateInstant readies a ball made by splitting. Both roll a hit count, show it and
 * pick a sprite for it. Each bullet hit takes the fire power upgrade off the count. At zero the
 * ball may split in two, is destroyed and may drop a coin. Side walls clear its sideways speed and
 * push it back inward.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using DG.Tweening;
using System;

public class ball : MonoBehaviour
{
    public TextMeshPro Tcount;
    int count;
    Rigidbody2D rb;
    public bool willDivide = false;
    public GameObject ballpref;
    public int forceSide;
    public List<Sprite> sprites;
    public GameObject coin;
    SpriteRenderer sr;

    private void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void activateInstant()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.isKinematic = false;
        // Integer Random.Range leaves out the max, so with firePw 1 the count is 3 to 9.
        count = UnityEngine.Random.Range(3, 5+Upgrades.singleton.firePw*6);
        Tcount.SetText(count.ToString());
        // Gives about a one in four chance, so a split ball can split again.
        willDivide = UnityEngine.Random.Range(0, 100) < 25;
        checkColor();
        // Multiplies the scale this copy already has, which comes from the prefab.
        this.transform.localScale = this.transform.localScale*UnityEngine.Random.Range(1f, 1.5f);
    }

    public void spawnAction()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.isKinematic = true;
        // The body is kinematic here, so only the 1.5 s tween moves it; fall frees it at 1.6 s,
        // after the tween ends.
        this.transform.DOMoveX(0, 1.5f);
        StartCoroutine(fall(1.6f));
        count = UnityEngine.Random.Range(3,5+ Upgrades.singleton.firePw*8);
        Tcount.SetText(count.ToString());
        willDivide=true;
        checkColor();

    }
    /// <summary>
    /// Needs at least six sprites; for example, a count of 30 fails the first three tests and uses
    /// sprites[3].
    /// </summary>
    void checkColor()
    {
        if (count < 5)
        {
            sr.sprite = sprites[0];
        }
        else if(count < 15)
        {
            sr.sprite = sprites[1];
        }
        else if (count < 25)
        {
            sr.sprite = sprites[2];
        }
        else if (count < 40)
        {
            sr.sprite = sprites[3];
        }
        else if (count < 60)
        {
            sr.sprite = sprites[4];
        }
        else
        {
            sr.sprite = sprites[5];
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (count > 0)
        {
            if (other.tag == "bullet")
            {
                // Damage equals firePw, so the count can go below zero, for example 2 minus 3 is
                // -1, and it still counts as a kill.
                count -= Upgrades.singleton.firePw;
                Tcount.SetText(count.ToString());
                Destroy(other.gameObject);
                if (count <= 0)
                {
                    divideOrDestroy();
                }
                else
                {
                    checkColor();
                }

                GameEngine.singleton.updatepoints();
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "sides")
        {
            // Clears sideways speed first so the push sets the new direction; a contact left of x
            // = 0 pushes right.
            rb.velocity = new Vector2(0, rb.velocity.y);
            if (other.contacts.Length > 0)
            {
                if (other.contacts[0].point.x < 0)
                {
                    rb.AddForce(new Vector2(UnityEngine.Random.Range(50, 70), 0));
                }
                else
                {
                    rb.AddForce(new Vector2(-UnityEngine.Random.Range(50, 70), 0));
                }
            }
            else
            {
                rb.AddForce(new Vector2(-UnityEngine.Random.Range(50, 70), 0));
            }


        }
    }

    IEnumerator fall(float time)
    {
        yield return new WaitForSeconds(time);
        rb.isKinematic = false;
        // forceSide 0 pushes right, and any other value pushes left.
        if (forceSide == 0)
        {
           
            rb.AddForce(new Vector2(UnityEngine.Random.Range(50, 70), 0));
        }
        else
        {
            
            rb.AddForce(new Vector2(-UnityEngine.Random.Range(50, 70), 0));
        }
    }

    void divideOrDestroy()
    {
        if (willDivide)
        {
            GameObject temp = Instantiate(this.ballpref);
            temp.transform.position = this.transform.position;
            temp.GetComponent<ball>().activateInstant();
            // Each child gets the same upward force, but the two are pushed sideways in opposite
            // directions.
            temp.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(50, 70), 180));



            GameObject temp2 = Instantiate(this.ballpref);
            temp2.transform.position = this.transform.position;
            temp2.GetComponent<ball>().activateInstant();
            temp2.GetComponent<Rigidbody2D>().AddForce(new Vector2(-UnityEngine.Random.Range(50, 70), 180));
        }
        // Destroy only takes effect at the end of the frame, so the position is still read below.
        Destroy(this.gameObject);
        // The chance is 70 + 2×coinC percent, so coinC 15 or more always drops a coin; 30% of
        // coins are tinted red and tagged coin2.
        if (UnityEngine.Random.Range(0, 100) < 70 + Upgrades.singleton.coinC * 2)
        {
            GameObject temp = Instantiate(coin);
            temp.transform.position = this.transform.position;
            if (UnityEngine.Random.Range(0, 100) < 30)
            {
                temp.GetComponent<SpriteRenderer>().color = new Color(0.6f, 0, 0, 1); 
                temp.tag = "coin2";
            }
        }
    }
}
