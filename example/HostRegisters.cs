using CommonRegister.Helpers;
using IxdeNia.Services.Model;

namespace Example
{
    /// <summary>
    /// IxdeNia's activation after payment goes through CommonRegister's own account sign-in.
    /// </summary>
    internal class HostRegisters : IRegisters
    {
        public bool IEmailAndCodeRegister(string email, string code) => NewRegisterBuyHelper.AotoRegisterAccountSystem(email, code);

        public void SetEmailAndCodeOnRegisterWin(string email, string code) =>
            App.Current.Dispatcher.Invoke(() => NewRegisterBuyHelper.ShowRegister(email, code));
    }
}
