/*
 * Tracks one achievement's progress saved in PlayerPrefs and shows it on a UI row.
 * LoadAchievements reads the progress count stored under AchievementID and a claimed flag stored
 * under AchievementName + "Lock". It then sets the row to one of three states: claimed, ready to
 * claim, or in progress with a percentage. CollectReward pays the reward through mainmenu, sets
 * the flag to 1, and calls LoadAchievements again so the row redraws as completed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievements : MonoBehaviour
{
	public string AchievementName;
	public string AchievementID = string.Empty;
	public int CompleteValue;
	public int Reward;
	public bool isRewardGold;
	public Text Title;
	public Image ProgressBarButton;
	public Text ProgressPercentage;
	public Sprite ProgressBarClaim;
	public Text RewardText;
	public Image RewardIconImage;
	public Sprite[] CurrencyIcons;
	[HideInInspector]
	public bool AchievementUnlocked;

	/// <summary>
	/// Stored claimed flag: 0 until CollectReward runs, 1 afterwards.
	/// </summary>
	int isRewarded;
	bool isCompleted;
	int currentValue;

	void Start()
	{
		LoadAchievements();
	}

	public void LoadAchievements()
	{
		// Writing 0 on the first load makes a new achievement start as unclaimed.
		if (!PlayerPrefs.HasKey(AchievementName + "Lock"))
		{
			PlayerPrefs.SetInt(AchievementName + "Lock", 0);
			PlayerPrefs.Save();
		}

		Title.text = AchievementName;
		isRewarded = PlayerPrefs.GetInt(AchievementName + "Lock", 0);
		currentValue = PlayerPrefs.GetInt(AchievementID, 0);

		if (currentValue >= CompleteValue)
		{
			isCompleted = true;
		}

		// A flag of 1 with progress below CompleteValue matches none of the three branches, so the
		// row keeps its current look.
		if (isRewarded == 1 && isCompleted)
		{
			ProgressBarButton.GetComponent<Button>().interactable = false;
			ProgressPercentage.text = "Completed";
			RewardText.text = string.Empty;
			RewardIconImage.color = new Color(1, 1, 1, 0);
		}

		if (isRewarded == 0 && isCompleted)
		{
			ProgressBarButton.GetComponent<Button>().interactable = true;
			ProgressBarButton.sprite = ProgressBarClaim;
			ProgressPercentage.text = "Claim";
			RewardText.text = Reward.ToString();

			// CurrencyIcons needs at least two entries: index 1 is the gold icon and index 0 is
			// used otherwise.
			if (isRewardGold)
			{
				RewardIconImage.sprite = CurrencyIcons[1];
			}

			else
			{
				RewardIconImage.sprite = CurrencyIcons[0];
			}

			AchievementUnlocked = true;
		}

		if (isRewarded == 0 && !isCompleted)
		{
			ProgressBarButton.GetComponent<Button>().interactable = false;
			// The percentage is rounded to a whole number, for example 3 of 4 gives 0.75 * 100 =
			// 75, shown as "75%".
			ProgressPercentage.text = Mathf.Round(((float)currentValue / CompleteValue) * 100).ToString() + "%";
			RewardText.text = Reward.ToString();

			if (isRewardGold)
			{
				RewardIconImage.sprite = CurrencyIcons[1];
			}

			else
			{
				RewardIconImage.sprite = CurrencyIcons[0];
			}
		}
	}

	public void CollectReward()
	{
		if (isRewardGold)
		{
			FindObjectOfType<mainmenu>().giveCash(Reward, true);
		}

		else
		{
			FindObjectOfType<mainmenu>().giveCash(Reward, false);
		}

		PlayerPrefs.SetInt(AchievementName + "Lock", 1);
		PlayerPrefs.Save();

		// Reloading after the flag is saved switches the row to the disabled "Completed" state.
		LoadAchievements();
		FindObjectOfType<SoundManager>().PlayAchievementUnlocked();
		FindObjectOfType<mainmenu>().showButtonEffect();
	}

	void Update()
	{

	}
}
