/*
 * Makes this object's SpriteRenderer, or its UI Image when no SpriteRenderer is attached, switch
 * on and off forever: a hidden graphic reappears after 1 to 2 seconds, and a shown one hides after
 * 0.4 to 0.6 seconds. The coroutine starts on each enable and rereads the enabled flag on every
 * pass.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Eye_Blinking : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        StartCoroutine(Eye_Blink());
    }

    public IEnumerator Eye_Blink()
    {
        // Every branch yields before toggling, so this endless loop never stalls a frame.
        while (true)
        {
            // Because this check comes first, the SpriteRenderer wins whenever both components are
            // attached.
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                if (!gameObject.GetComponent<SpriteRenderer>().enabled)
                {
                    yield return new WaitForSeconds(Random.Range(1f, 2f));
                    gameObject.GetComponent<SpriteRenderer>().enabled = true;
                }
                else
                {
                    yield return new WaitForSeconds(Random.Range(0.4f, 0.6f));
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                }

            }
            else
            {
                if (!gameObject.GetComponent<Image>().enabled)
                {
                    yield return new WaitForSeconds(Random.Range(1f, 2f));
                    gameObject.GetComponent<Image>().enabled = true;
                }
                else
                {
                    yield return new WaitForSeconds(Random.Range(0.4f, 0.6f));
                    gameObject.GetComponent<Image>().enabled = false;
                }
            }
        }
    }
}
