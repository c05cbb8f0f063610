using UnityEngine;

/// <summary>
/// The level description panel: a title and a text.
/// </summary>
public class DescriptionUiController : MonoBehaviour {

	public UILabel title;
	public UILabel description;

	public void setDescription(string titleText, string descriptionText){
		title.text = titleText;
		description.text = descriptionText;
	}
}
