/*
 * Holds an account's product permissions, order list and two busy flags. Each property's setter
 * stores the value and then calls the base class's RaisePropertyChanged with that property's own
 * name.
 */
namespace CommonRegister.Models
{
	class AccountInfoViewData : ViewDataBase
	{
		/// <summary>
		/// The setter keeps the array reference it is given, so later changes to that array's
		/// elements raise nothing.
		/// </summary>
		HttpJsons.ProductPermission[] _permissionsData;
		HttpJsons.ProductOrderInfo[] _ordersData;
		/// <summary>
		/// No setter compares old and new values, so assigning the same value still calls
		/// RaisePropertyChanged.
		/// </summary>
		bool _isGettingOrders;
		bool _isGettingPermission;

        public HttpJsons.ProductPermission[] PermissionsData
        {
            get { return _permissionsData; }
            set
            {
                _permissionsData = value;
                RaisePropertyChanged(nameof(PermissionsData));
            }
        }
        public HttpJsons.ProductOrderInfo[] OrdersData
        {
            get { return _ordersData; }
            set
            {
                _ordersData = value;
                RaisePropertyChanged(nameof(OrdersData));
            }
        }

        public bool IsGettingOrders
        {
            get { return _isGettingOrders; }
            set
            {
                _isGettingOrders = value;
                RaisePropertyChanged(nameof(IsGettingOrders));
            }
        }
        public bool IsGettingPermission
        {
            get { return _isGettingPermission; }
            set
            {
                _isGettingPermission = value;
                RaisePropertyChanged(nameof(IsGettingPermission));
            }
        }
    }
}
