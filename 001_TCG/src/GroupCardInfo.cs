/*
 * Plain holder pairing a card ID with a count; Start is empty.
 */
using UnityEngine;

public class GroupCardInfo {
    public int n_cardId;
    public int n_cardNum;

    public GroupCardInfo()
    {

    }

	void Start () {
	
	}

}
