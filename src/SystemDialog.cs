/*
 * Reusable confirm/cancel dialog. Start sets the button labels and hides it, and ShowView makes it
 * visible with a title and text and replaces both click handlers.
 */
using UnityEngine;
using Sylelia.Utils;

public class SystemDialog : MonoBehaviour 
{
    public delegate void OnClickEvent();

    public event OnClickEvent confirmClick;
    public event OnClickEvent cancelClick;

    public UILabel titleLabel;
    public UILabel descriptionLabel;
    public UILabel confirmLabel;
    public UILabel cancelLabel;

	// Use this for initialization
	void Start () 
    {
        CheckTool.IsParameterHasNull(this);
        Init();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void Init()
    {
        confirmLabel.text = DataManager.GetTextByStringId(158);
        cancelLabel.text = DataManager.GetTextByStringId(159);

        gameObject.SetActive(false);
    }

    public void ShowView(string title, string description, OnClickEvent confirm, OnClickEvent cancel)
    {
        gameObject.SetActive(true);

        this.titleLabel.text = title;
        this.descriptionLabel.text = description;

        // Assignment replaces any handlers from an earlier ShowView instead of adding to them.
        this.confirmClick = confirm;
        this.cancelClick = cancel;
    }

    /// <summary>
    /// The dialog stays open after confirm; only cancel hides it, after its handler runs.
    /// </summary>
    public void OnConfirmClick()
    {
        if(confirmClick != null)
        {
            confirmClick();
        }
    }

    public void OnCancelClick()
    {
        if(cancelClick != null)
        {
            cancelClick();
        }
        gameObject.SetActive(false);
    }
}
