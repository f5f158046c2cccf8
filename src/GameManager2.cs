/*
 * Rechecks slot placement after each drag and matches pieces to slots by GameObject name rather
 * than by list position. Each call clears every slot's flags and rebuilds them from current
 * positions, so a piece dragged away frees its slot on the next check. When all slots are correct,
 * it shows the win state, plays a sound and requests an interstitial ad.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AppAdvisory.Ads;
using ArabicSupport;
using DigitalRuby.Tween;


public class GameManager2 : MonoBehaviour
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

		for (int i = 0; i < EmptyBalls.Count; i++)
		{
			EmptyBalls[i].GetComponent<EmptyBallBehavior>().isFull = false;
			EmptyBalls[i].GetComponent<EmptyBallBehavior>().isCorrect = false;

		
		}

		
		for (int i = 0; i < EmptyBalls.Count; i++)
		{
			for (int j = 0; j < ColoredBalls.Count; j++)
			{
				// Every piece within 6 units snaps to this slot, so two nearby pieces can both
				// land on it. The slot counts as correct if either name matches.
				if (Vector2.Distance(EmptyBalls[i].position, ColoredBalls[j].position) < 6)
				{
					ColoredBalls[j].position = EmptyBalls[i].position; 
					EmptyBalls[i].GetComponent<EmptyBallBehavior>().isFull = true;

					// Slot names lose " (1)" and "Empty", and piece names lose " (1)" and " (2)".
					// For example, "EmptyRed (1)" becomes "Red" and "red (2)" becomes "red", and
					// ToLower makes the two equal.
					string emptyColor = EmptyBalls[i].name.Replace(" (1)",string.Empty).Replace("Empty",string.Empty);
					string coloredColor = ColoredBalls[j].name.Replace(" (1)", string.Empty).Replace(" (2)", string.Empty);
					bool isCorrect = emptyColor.ToLower() == coloredColor.ToLower();
					if (isCorrect)
					{
						print("emptyColor=" + emptyColor + " coloredColor=" + coloredColor);
						EmptyBalls[i].GetComponent<EmptyBallBehavior>().isCorrect = true;
					}
				}
			}
		}


		



		// True also when EmptyBalls is empty, which shows the win immediately.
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
			GetComponent<AudioSource>().Play();
			Clock.SetActive(false);

			AdsManager.instance.ShowInterstitial();

		}
    }
}
