/*
 * Judges where coloured pieces sit on empty slots each time a drag ends. Pieces are paired with
 * slots by list index, so ColoredBalls[i] belongs in EmptyBalls[i]. Pieces close enough to a slot
 * are snapped onto it, and the slot's EmptyBallBehavior flags are updated. Flags carry over from
 * earlier calls. Once every slot is correct, it shows the win screen and happy character, hides
 * the play objects and clock, plays a sound and requests an interstitial ad.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AppAdvisory.Ads;
using ArabicSupport;
using DigitalRuby.Tween;


public class GameManager : MonoBehaviour
{
    public List<Transform> EmptyBalls = new List<Transform>();
    public List<Transform> ColoredBalls = new List<Transform>();

	public GameObject YouWin;

    public GameObject colouredgame;

    public GameObject emptygame;

    public GameObject happyGoom;

    public GameObject sadGoom;


    public GameObject dino;


    AudioClip winnersound;

    public GameObject Clock;

	// Start is called before the first frame update
	void Start()
    {
    }

    public void CheckCircles()
    {

        // ColoredBalls needs at least as many entries as EmptyBalls, or ColoredBalls[i] is out of
        // range.
        for (int i = 0; i < EmptyBalls.Count; i++)
        {
            // A slot's own piece within 6 units of it snaps in and marks it correct, but only if
            // the slot is not already full. A distance between 5 and 6 matches neither branch, so
            // isCorrect keeps its earlier value. For example, the own piece at 5.5 from a full
            // slot leaves the flag unchanged.
            if (Vector2.Distance(EmptyBalls[i].position, ColoredBalls[i].position) < 6 && !EmptyBalls[i].GetComponent<EmptyBallBehavior>().isFull)
            {
                EmptyBalls[i].GetComponent<EmptyBallBehavior>().isCorrect = true;
                ColoredBalls[i].position = EmptyBalls[i].position;
                EmptyBalls[i].GetComponent<EmptyBallBehavior>().isFull = true;
            }
            else if (Vector2.Distance(EmptyBalls[i].position, ColoredBalls[i].position) > 5)
            {

                EmptyBalls[i].GetComponent<EmptyBallBehavior>().isCorrect = false;

            }

            // Another piece within 6 units fills slot i without making it correct; break keeps a
            // second piece from snapping there. The slot is freed only once no piece lies on it.
            for (int j = 0; j < ColoredBalls.Count; j++)
            {
                if (Vector2.Distance(EmptyBalls[i].position, ColoredBalls[j].position) < 6 && !EmptyBalls[i].GetComponent<EmptyBallBehavior>().isFull && i != j)
                {
                    ColoredBalls[j].position = EmptyBalls[i].position;
                    EmptyBalls[i].GetComponent<EmptyBallBehavior>().isFull = true;
                    break;
                }
                else if (Vector2.Distance(EmptyBalls[i].position, ColoredBalls[j].position) > 5 && EmptyBalls[i].GetComponent<EmptyBallBehavior>().isFull && i != j
                    && !ColoredBalls.Exists(ball => Vector2.Distance(EmptyBalls[i].position, ball.position) <= 5))
                {
                    EmptyBalls[i].GetComponent<EmptyBallBehavior>().isFull = false;
                }
            }
        }

        // An empty EmptyBalls list leaves isOver true, so the win triggers at once.
        bool isOver = true;
        for (int x = 0; x < EmptyBalls.Count; x++)
        {
            if (!EmptyBalls[x].GetComponent<EmptyBallBehavior>().isCorrect)
            {
                isOver = false;
                break;
            }
        }



		if (isOver)
		{
			YouWin.SetActive(true);

			happyGoom.SetActive(true);
			sadGoom.SetActive(false);
			colouredgame.SetActive(false);
			emptygame.SetActive(false);
			dino.SetActive(false);
			// The win sound comes from this object's AudioSource.
			GetComponent<AudioSource>().Play();
			Clock.SetActive(false);

			AdsManager.instance.ShowInterstitial();

		}
    }
}
