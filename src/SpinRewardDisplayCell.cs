/*
 * Fills a reward cell with an icon and a text, and shows a rating as a row of on/off images.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinRewardDisplayCell : MonoBehaviour
{
	[SerializeField]
	protected Image iconImage;

	[SerializeField]
	protected Text rewardText;

	[SerializeField]
	protected Image[] ratingImages;

	[SerializeField]
	protected Sprite imageOn;

	[SerializeField]
	protected Sprite imageOff;

	public void Set(Sprite icon, string text, int rating)
	{
		iconImage.sprite = icon;
		rewardText.text = text;
		// The first rating images are on and the rest are off. For example, a rating of 2 with 5
		// images gives two on and three off, a rating of 0 or less turns all of them off, and a
		// rating above the count turns all of them on.
		for (var i = 0; i < ratingImages.Length; i++)
		{
			if (i < rating)
			{
				ratingImages[i].sprite = imageOn;
			}
			else
			{
				ratingImages[i].sprite = imageOff;
			}
		}
	}
}
