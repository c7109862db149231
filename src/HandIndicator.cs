/*
 * Points a hint hand at three game pieces. While the PlayerPrefs flag isItemsAvailable reads 1,
 * Update collects three objects tagged Item whose first child renders at sorting order 2000 or
 * above, then starts AIForHandIndicator. That coroutine asks CheckWhereToMove which pieces share
 * an x or y coordinate. The check methods write WhichAxisAreSame, HintObjectIndex and posIndex
 * into PlayerPrefs, and the coroutine reads them back to place the hand on one piece and ping-pong
 * it toward another with iTween. State between these steps passes through PlayerPrefs keys rather
 * than fields.
 */
using System.Collections;
using UnityEngine;

public class HandIndicator : MonoBehaviour {
    /// <summary>
    /// Filled again from the scene on each frame while isItemsAvailable is 1, and read only inside
    /// that same pass.
    /// </summary>
    private GameObject[] items;
    /// <summary>
    /// Three slots, filled in the order pieces are found. HintObjectIndex and posIndex index this
    /// array, and the checks read all three slots; this works because the coroutine starts only
    /// after counter reaches 3.
    /// </summary>
    private GameObject[] hintObjects = new GameObject[3];

    void Start() {
        // PlayerPrefs persists across sessions, so these keys are reset at start. Otherwise stale
        // counts or axis modes from an earlier run could skip the scan or pick the wrong branch.
        PlayerPrefs.SetInt("isItemsAvailable", 0);
        PlayerPrefs.SetInt("counter", 0);
        PlayerPrefs.SetInt("tutorialCount", 0);
        PlayerPrefs.SetInt("HintObjectIndex", -1);
        PlayerPrefs.SetString("WhichAxisAreSame", null);
    }

    // Update is called once per frame
    void Update() {
        // Nothing happens until the flag reads 1. Once counter reaches 3, the else branch sets the
        // flag back to 0 and starts the coroutine once.
        if (PlayerPrefs.GetInt("isItemsAvailable") == 1) {
            items = GameObject.FindGameObjectsWithTag("Item");
            Debug.Log("Inside Update" + items.Length);

            // Scanning goes on each frame until three qualifying pieces are counted. Every piece
            // that qualifies in a pass and isn't stored yet fills the next slot.
            if (PlayerPrefs.GetInt("counter") < hintObjects.Length) {
                foreach (var item in items) {
                    // Only the first child's Renderer is checked, and a sortingOrder of 2000 or
                    // more makes the piece a candidate.
                    int sortOrder = item.transform.GetChild(0).transform.GetComponent<Renderer>().sortingOrder;
                    // The IndexOf range covers only slots 0 to counter-1, so a piece stored in an
                    // earlier frame isn't added twice.
                    if (sortOrder >= 2000 && System.Array.IndexOf(hintObjects, item, 0, PlayerPrefs.GetInt("counter")) < 0) {
                        item.name = "Jordan";
                        Debug.Log("Item Position is : " + item.transform.position);
                        // counter is both the number of pieces stored and the next free slot. For
                        // example, with counter at 1 the piece goes to hintObjects[1] and counter
                        // becomes 2.
                        hintObjects[PlayerPrefs.GetInt("counter")] = item;
                        PlayerPrefs.SetInt("counter", PlayerPrefs.GetInt("counter") + 1);
                        Debug.Log("Found " + PlayerPrefs.GetInt("counter") + " Match");
                    }
                }
            } else {
                // Clearing the flag first stops later frames from starting the coroutine again.
                PlayerPrefs.SetInt("isItemsAvailable", 0);
                // The hint runs only while TutorialCounter is at most 3; this key is not among
                // those Start resets.
                if (PlayerPrefs.GetInt("TutorialCounter") <= 3)
                    StartCoroutine(AIForHandIndicator());
            }
        }
    }

    IEnumerator AIForHandIndicator() {
        yield return new WaitForSeconds(0f);
        // TutorialCounter is read again after the yield, so a change made in the meantime still
        // cancels the hint.
        if (PlayerPrefs.GetInt("TutorialCounter") <= 3) {
            // CheckWhereToMove stores the mode and both indexes in PlayerPrefs before returning
            // true, and the branches below read those values from this call.
            if (CheckWhereToMove()) {
                Debug.LogError("I am doing this");
                GameObject.Find("Black").GetComponent<SpriteRenderer>().enabled = true;
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
                // The hand starts on the HintObjectIndex piece, which is the one the move leads
                // away from.
                gameObject.transform.position = hintObjects[PlayerPrefs.GetInt("HintObjectIndex")].transform.position;

                // For example, with pieces at (1,3), (1,5) and (4,0), 2X gives HintObjectIndex 2
                // and posIndex 1. The hand starts at (4,0) and slides to (1,0) and back, one
                // second each way, so only x changes.
                if (PlayerPrefs.GetString("WhichAxisAreSame") == "2X") {
                    iTween.MoveTo(gameObject, iTween.Hash("x", hintObjects[PlayerPrefs.GetInt("posIndex")].transform.position.x,
                        "y", hintObjects[PlayerPrefs.GetInt("HintObjectIndex")].transform.position.y,
                        "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                } else if (PlayerPrefs.GetString("WhichAxisAreSame") == "2Y") {
                    // 2Y mirrors 2X: x stays that of the HintObjectIndex piece, and only y moves
                    // to the posIndex piece's row.
                    iTween.MoveTo(gameObject, iTween.Hash("x", hintObjects[PlayerPrefs.GetInt("HintObjectIndex")].transform.position.x,
                        "y", hintObjects[PlayerPrefs.GetInt("posIndex")].transform.position.y,
                        "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                } else if (PlayerPrefs.GetString("WhichAxisAreSame") == "3X") {
                    iTween.MoveTo(gameObject, iTween.Hash("x", hintObjects[PlayerPrefs.GetInt("posIndex")].transform.position.x,
                        "y", hintObjects[PlayerPrefs.GetInt("posIndex")].transform.position.y,
                        "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                } else if (PlayerPrefs.GetString("WhichAxisAreSame") == "3Y") {
                    // This branch and 3X move to the full position of the posIndex piece.
                    iTween.MoveTo(gameObject, iTween.Hash("position", hintObjects[PlayerPrefs.GetInt("posIndex")].transform.position,
                        "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                }
            }
        }
    }

    /// <summary>
    /// Order matters: when all three pieces share an x, Check2XAreSame would also succeed, so the
    /// three-way checks run first and the first match decides the mode. With no match, the hand and
    /// the Black overlay are hidden and the coroutine does nothing more.
    /// </summary>
    bool CheckWhereToMove() {
        if (Check3XAreSame()) {
            PlayerPrefs.SetString("WhichAxisAreSame", "3X");
            return true;
        } else if (Check3YAreSame()) {
            PlayerPrefs.SetString("WhichAxisAreSame", "3Y");
            return true;
        } else if (Check2XAreSame()) {
            Debug.Log("2Xes are same");
            PlayerPrefs.SetString("WhichAxisAreSame", "2X");
            return true;
        } else if (Check2YAreSame()) {
            Debug.Log("2Ys are same");
            PlayerPrefs.SetString("WhichAxisAreSame", "2Y");
            return true;
        } else {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("Black").GetComponent<SpriteRenderer>().enabled = false;
            return false;
        }
    }

    /// <summary>
    /// Compares x values with exact float equality, so pieces must line up precisely. For the first
    /// equal pair found, HintObjectIndex is the piece outside the pair and posIndex is one of the
    /// pair; for example, pieces 1 and 2 matching gives HintObjectIndex 0 and posIndex 2.
    /// </summary>
    bool Check2XAreSame() {
        float ht0 = hintObjects[0].transform.position.x;
        Debug.Log("Values Compared Are : " + ht0 + "2nd Value " + (int)hintObjects[1].transform.position.x + "3rd Value " + (int)hintObjects[2].transform.position.x);
        if (ht0 == hintObjects[1].transform.position.x) {//so initial 2 value matches
            PlayerPrefs.SetInt("HintObjectIndex", 2);
            PlayerPrefs.SetInt("posIndex", 1);
            return true;
        } else if (ht0 == hintObjects[2].transform.position.x) {
            PlayerPrefs.SetInt("HintObjectIndex", 1);
            PlayerPrefs.SetInt("posIndex", 0);
            return true;
        } else if (hintObjects[1].transform.position.x == hintObjects[2].transform.position.x) {
            PlayerPrefs.SetInt("HintObjectIndex", 0);
            PlayerPrefs.SetInt("posIndex", 2);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs the same pair search as Check2XAreSame, but on y, with the same index choice for each
    /// pair.
    /// </summary>
    bool Check2YAreSame() {
        float ht0 = hintObjects[0].transform.position.y;
        Debug.Log("Values Compared Are : " + ht0 + "2nd Value " + (int)hintObjects[1].transform.position.x + "3rd Value " + (int)hintObjects[2].transform.position.x);
        if (ht0 == hintObjects[1].transform.position.y) {//so initial 2 value matches
            PlayerPrefs.SetInt("HintObjectIndex", 2);
            PlayerPrefs.SetInt("posIndex", 1);
            return true;
        } else if (ht0 == hintObjects[2].transform.position.y) {
            PlayerPrefs.SetInt("HintObjectIndex", 1);
            PlayerPrefs.SetInt("posIndex", 0);
            return true;
        } else if (hintObjects[1].transform.position.y == hintObjects[2].transform.position.y) {
            PlayerPrefs.SetInt("HintObjectIndex", 0);
            PlayerPrefs.SetInt("posIndex", 2);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false unless all three x values are exactly equal; once they are, one of the four
    /// branches returns true.
    /// </summary>
    bool Check3XAreSame() {
        Debug.Log("Check3XAreSame");
        if (hintObjects[0].transform.position.x == hintObjects[1].transform.position.x) {
            if (hintObjects[0].transform.position.x == hintObjects[2].transform.position.x) {
                Debug.Log("Values Compared Are : " + hintObjects[0].transform.position.x + (int)hintObjects[1].transform.position.x + (int)hintObjects[2].transform.position.x);

                // These are signed differences between each piece's distance from the world
                // origin, not gaps between the pieces. For example, pieces at (0,1), (0,2) and
                // (0,4) give distance01 -1, distance02 -3 and distance12 -2.
                float distance01 = hintObjects[0].transform.position.magnitude - hintObjects[1].transform.position.magnitude;
                Debug.Log("Inside If Check3XAreSame : Distance01 is : " + distance01 + " : hintObject 0 has magnitude : " + hintObjects[0].transform.position.magnitude + " : hintObject 1 has magnitude : " + hintObjects[1].transform.position.magnitude);
                float distance02 = hintObjects[0].transform.position.magnitude - hintObjects[2].transform.position.magnitude;
                float distance12 = hintObjects[1].transform.position.magnitude - hintObjects[2].transform.position.magnitude;

                // Traced with those numbers: -1 < -3 is false, so the else branch tests -3 < -2,
                // which is true. That gives HintObjectIndex 1 and posIndex 2, and the hand moves
                // from (0,2) to (0,4).
                float compareFloat = distance01;
                if (compareFloat < distance02) {
                    if (compareFloat < distance12) {
                        PlayerPrefs.SetInt("HintObjectIndex", 2);
                        PlayerPrefs.SetInt("posIndex", 1);
                        return true;//return from here
                    } else {
                        PlayerPrefs.SetInt("HintObjectIndex", 0);
                        PlayerPrefs.SetInt("posIndex", 1);
                        return true;//return from here
                    }
                } else {
                    compareFloat = distance02;
                    if (compareFloat < distance12) {
                        PlayerPrefs.SetInt("HintObjectIndex", 1);
                        PlayerPrefs.SetInt("posIndex", 2);
                        return true;//return from here
                    } else {
                        // Both branches that fail their second comparison pick the same pair,
                        // HintObjectIndex 0 and posIndex 1.
                        PlayerPrefs.SetInt("HintObjectIndex", 0);
                        PlayerPrefs.SetInt("posIndex", 1);
                        return true;//return from here
                    }
                }
            }
        }
        Debug.Log("Inside Else Check3XAreSame");
        return false;
    }

    /// <summary>
    /// Uses the same selection logic as Check3XAreSame, applied when all three y values are exactly
    /// equal; the distances still use the full position magnitude.
    /// </summary>
    bool Check3YAreSame() {
        Debug.Log("Check3YAreSame");
        if (hintObjects[0].transform.position.y == hintObjects[1].transform.position.y) {
            if (hintObjects[0].transform.position.y == hintObjects[2].transform.position.y) {
                Debug.Log("Inside if all same Check3YAreSame");

                float distance01 = hintObjects[0].transform.position.magnitude - hintObjects[1].transform.position.magnitude;
                float distance02 = hintObjects[0].transform.position.magnitude - hintObjects[2].transform.position.magnitude;
                float distance12 = hintObjects[1].transform.position.magnitude - hintObjects[2].transform.position.magnitude;

                float compareFloat = distance01;
                if (compareFloat < distance02) {
                    if (compareFloat < distance12) {
                        PlayerPrefs.SetInt("HintObjectIndex", 2);
                        PlayerPrefs.SetInt("posIndex", 1);
                        return true;//return from here
                    } else {
                        PlayerPrefs.SetInt("HintObjectIndex", 0);
                        PlayerPrefs.SetInt("posIndex", 1);
                        return true;//return from here
                    }
                } else {
                    compareFloat = distance02;
                    if (compareFloat < distance12) {
                        PlayerPrefs.SetInt("HintObjectIndex", 1);
                        PlayerPrefs.SetInt("posIndex", 2);
                        return true;//return from here
                    } else {
                        PlayerPrefs.SetInt("HintObjectIndex", 0);
                        PlayerPrefs.SetInt("posIndex", 1);
                        return true;//return from here
                    }
                }
            }
        }
        Debug.Log("Check3YAreSame Else");
        return false;
    }
}
