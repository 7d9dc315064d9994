/*
 * Buys productID through a Bank passed to Do and reports the outcome through onCompleted or
 * onFailed.
 */
using UnityEngine;

public class IAPItemAction : CustomItemAction {

    public string productID;
    public Texture2D icon;

    public event System.Action<IAPItemAction, Operation> onCompleted;
    public event System.Action<IAPItemAction> onFailed;

    public override void Do(object obj = null)
    {
        // Any argument that is not a Bank makes Do return without starting a payment.
        Bank bank = obj as Bank;
        if(bank == null)
            return;
        
        // Both handlers are attached before AddPayment, and each one detaches both, so the action
        // reacts to a single result per Do call.
        bank.onPaymentSuccessful += OnBankPaymentSuccessful;
        bank.onPaymentFailed += OnBankPaymentFailed;

        bank.AddPayment(productID);
    }

    private void OnBankPaymentFailed(Bank bank, string msg)
    {
        bank.onPaymentFailed -= OnBankPaymentFailed;
        bank.onPaymentSuccessful -= OnBankPaymentSuccessful;

        if (onFailed != null)
            onFailed(this);
    }

    private void OnBankPaymentSuccessful(Bank bank, Operation operation, string msg)
    {
        bank.onPaymentFailed -= OnBankPaymentFailed;
        bank.onPaymentSuccessful -= OnBankPaymentSuccessful;

        if (onCompleted != null)
            onCompleted(this, operation);
    }
}
