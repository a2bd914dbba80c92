/*
 * Drives the in-game HUD with DOTween animations: a 3-2-1 countdown, a score that counts up to
 * each new value, a multiplier label tinted by its value, a floating points popup and target
 * progress text. ShowResults fills in and reveals the results panel, which Start hides, and plays
 * the end-game sound.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameCanvas : MonoBehaviour
{
	private Tween scoreTween;

	private Tween pointsTween;

	private int currentScore;

	[SerializeField]
	private Text scoreText;

	[SerializeField]
	private Text multiplierText;

	[SerializeField]
	private Text pointsText;

	[SerializeField]
	private Text targetProgress;

	[SerializeField]
	private Text countdownText;

	[Header("RESULTS SCREEN")]
	[SerializeField]
	private GameObject resultsContainer;

	[SerializeField]
	private Text resultsScore;

	[SerializeField]
	private Text resultsHighScore;

	[SerializeField]
	private Text resultsTargetHits;

	[SerializeField]
	private Text resultsTargetPerfectHits;

	[SerializeField]
	private Text resultsHighestStreak;

	[SerializeField]
	private Text resultsRank;

	[Header("Audio")]
	[SerializeField]
	private AudioSource highscoreSource;

	[SerializeField]
	private AudioSource audioSource;

	[SerializeField]
	private AudioClip clipBack;

	[SerializeField]
	private AudioClip clipEndGame;

	private void Start()
	{
		resultsContainer.SetActive(false);
	}

	public void DoCountdown(TweenCallback callback)
	{
		// The label starts at scale 4. Each one-second tween shrinks it by one, and delays of 1, 2
		// and 3 seconds chain the tweens so the digit changes as each step ends.
		countdownText.rectTransform.localScale = new Vector3(4f, 4f, 4f);
		countdownText.text = "3";
		var easeType = Ease.OutCirc;
		countdownText.rectTransform.DOScale(3f, 1f).SetEase(easeType).OnComplete(delegate
		{
			countdownText.text = "2";
		});
		countdownText.rectTransform.DOScale(2f, 1f).SetEase(easeType).SetDelay(1f)
			.OnComplete(delegate
			{
				countdownText.text = "1";
			});
		countdownText.rectTransform.DOScale(1f, 1f).SetEase(easeType).SetDelay(2f)
			.OnComplete(delegate
			{
				countdownText.text = "0";
				// The caller's callback runs three seconds in, as 0 shows. The label then shrinks
				// away over one second and fades out in half a second.
				callback();
			});
		countdownText.rectTransform.DOScale(0f, 1f).SetEase(easeType).SetDelay(3f);
		countdownText.DOFade(0f, 0.5f).SetDelay(3f);
	}

	public void SetScoreText(int newScore)
	{
		// Killing the running tween stops it writing currentScore alongside the new one; the new
		// tween starts from wherever the count stopped.
		if (scoreTween != null)
		{
			scoreTween.Kill();
		}
		// DOTween advances with scaled time by default, so multiplying by Time.timeScale keeps
		// about 0.25 real seconds: at timeScale 0.5 it lasts 0.125 scaled seconds.
		scoreTween = DOTween.To(() => currentScore, delegate(int x)
		{
			currentScore = x;
			scoreText.text = currentScore.ToString();
		}, newScore, 0.25f * Time.timeScale);
	}

	public void SetMultiplierText(float newMultiplier, float minMultiplier = 1f, float maxMultiplier = 2f)
	{
		// value maps the multiplier onto 0..1 across the range: with defaults, x1.5 gives 0.5 and
		// color (0.5, 1, 0.5), so the label goes from white at x1 to green at x2.
		float value = (newMultiplier - minMultiplier) / (maxMultiplier - minMultiplier);
		multiplierText.text = "x" + newMultiplier.ToString("n1");
		multiplierText.color = new Color(1f - value, 1f, 1f - value);
	}

	public void SetPointsText(int newPoints, Vector3 worldSpace)
	{
		// Zero points clears the popup and leaves its tweens alone.
		if (newPoints == 0)
		{
			pointsText.text = string.Empty;
			return;
		}
		pointsText.text = "+" + newPoints;
		// The popup's ScorePointsScript gets a point one unit above the hit position.
		pointsText.gameObject.GetComponent<ScorePointsScript>().SetTargetPos(worldSpace + Vector3.up);
		if (pointsTween != null)
		{
			pointsTween.Kill();
		}
		pointsText.DOFade(1f, 0.05f * Time.timeScale);
		// Only the delayed fade-out is kept, so a new popup kills it and stays visible.
		pointsTween = pointsText.DOFade(0f, 0.25f * Time.timeScale).SetDelay(0.5f * Time.timeScale);
	}

	public void SetTargetProgressText(int current, int total)
	{
		targetProgress.text = current + "/" + total;
	}

	public void SetTimeTargetProgressText(float timeLeft, int currentTargets)
	{
		// Shows seconds left with one decimal, then the target count, e.g. "12.3s  5".
		targetProgress.text = timeLeft.ToString("0.0") + "s  " + currentTargets;
	}

	public void ShowResults(int score, int highScore, int targetsHit, int totalTargets, int perfectHits, float highestMultiplier, string rank)
	{
		// audioSource is shared: this and PlayBackSound each swap its clip before playing.
		audioSource.clip = clipEndGame;
		audioSource.Play();
		resultsContainer.SetActive(true);
		resultsScore.text = score.ToString();
		resultsHighScore.text = "HIGH SCORE: " + highScore;
		resultsTargetHits.text = "TARGET HITS: " + targetsHit + "/" + totalTargets;
		resultsTargetPerfectHits.text = "PERFECT TARGET HITS: " + perfectHits;
		resultsHighestStreak.text = "HIGHEST STREAK: x" + highestMultiplier;
		resultsRank.text = rank;
	}

	public void PlayNewHighScore()
	{
		highscoreSource.Play();
	}

	public void PlayBackSound()
	{
		audioSource.clip = clipBack;
		audioSource.Play();
	}
}
