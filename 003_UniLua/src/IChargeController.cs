/*
 * Charge controller operations: choosing a slot, receiving the payment result and returning the
 * selected slot.
 */
using System.Collections.Generic;
using UnityEngine;
public interface IChargeController {
	
    void setChargeFirstInfo(List<int> _noFirstChargeIdList);

    void ChargeSelectItem(ChargeItemSlot slot);

    void PayResultCallBack(bool ifSuccess, object data);

    ChargeItemSlot GetCurrentChargeItemSlot();
}
