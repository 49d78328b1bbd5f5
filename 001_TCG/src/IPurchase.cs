/*
 * Starts a purchase through a chosen channel, with an optional close callback.
 */
using System;

public interface IPurchase
{
	void Purchase(PurchaseMgr.ChannelType channelType, Action onClose = null);
}
