/*
 * Opens the modal windows of the purchase flow and supplies two small info strings. Each window is
 * centred on an owner window, given rounded corners from TSResourceResetHelper values, and shown
 * with ShowDialog, so the caller blocks until the window closes. The three purchase windows log
 * when they start and catch any exception, logging it instead of passing it to the caller. The
 * message dialog has no such guard and returns whether the user confirmed. No state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using TS.Base;
using IxdeNia.Attibutes;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using IxdeNia.Services;
using IxdeNia.ViewModels;
using IxdeNia.ViewModels.LinkText;
using IxdeNia.Views;
using IxdeNia.Views.LinkText;

namespace IxdeNia.Helpers;

/// <summary>
/// 嵌入式购买基础辅助类
/// </summary>
public class TSChinesePurchaseBaseHelper
{
    /// <summary>
    /// 显示产品价格和购买对话框
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ShowPurchaseDialog()
    {
        try
        {
            AidedBase.LogProt?.Info("ShowPurchaseDialog,初始化价格");
            // Price data is set up for AidedBase.ProductMinPid before the open event is recorded
            // and the window and its view model are built.
            BuyShowCountServer.InitServer(AidedBase.ProductMinPid);

            //统计打开事件
            GAHelpers.GAOpenBuyDialog();

            // Owner comes from Application.Current.MainWindow, so this expects a running WPF
            // application with a main window; any failure while building the window falls into the
            // catch below.
            var priceAndOrderCreationView = new PriceAndOrderCreationView
            {
                DataContext   = new PriceAndOrderCreationViewModel(),
                ShowInTaskbar = false,
                Owner         = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            // This window alone also gets textbox and button corner radii; the other windows here
            // set only the window radius.
            CommonAttribute.SetCornerRadius(priceAndOrderCreationView, TSResourceResetHelper.WinCornerRadius);
            CommonAttribute.SetTextboBoxCornerRadius(priceAndOrderCreationView, TSResourceResetHelper.TextboBoxCornerRadius);
            CommonAttribute.SetBtnCornerRadius(priceAndOrderCreationView, TSResourceResetHelper.ButtonCornerRadius);
            // The dialog result is ignored, so closing or cancelling the window looks the same to
            // the caller.
            priceAndOrderCreationView.ShowDialog();
        }
        catch (Exception ex)
        {
            AidedBase.LogProt?.Error($"{nameof(ShowPurchaseDialog)}异常",ex);
        }
    }
    /// <summary>
    /// 产品购买
    /// </summary>
    /// <param name="cart"></param>
    /// <param name="payment"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ShowProductComboPayDialog(ShoppingCart cart, List<PaymentMethod> payment)
    {
        try
        {
            AidedBase.LogProt?.Info("执行产品购买");

            var buyProductComboPayView = new BuyProductComboPayView();
            // The view model receives the view itself, along with the cart and payment methods.
            buyProductComboPayView.DataContext = new BuyProductComboPayViewModel(cart, payment, buyProductComboPayView);
            buyProductComboPayView.ShowInTaskbar = false;
            buyProductComboPayView.Owner = Application.Current.MainWindow;
            buyProductComboPayView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            CommonAttribute.SetCornerRadius(buyProductComboPayView, TSResourceResetHelper.WinCornerRadius);
            buyProductComboPayView.ShowDialog();
        }
        catch (Exception ex)
        {
            // Failures are only logged, so the caller gets no signal that the payment window did
            // not open.
            AidedBase.LogProt?.Error($"{nameof(ShowProductComboPayDialog)}异常", ex);
        }
    }
    /// <summary>
    /// 显示订单付款信息对话框
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ShowPayOrderInformationDialog(OrderInformation order)
    {
        try
        {
            AidedBase.LogProt?.Info("显示订单付款信息对话框");
            var activationAndOrderDetailView = new ActivationAndOrderDetailView();
            // The order is passed straight to the view model; nothing here checks it for null.
            activationAndOrderDetailView.DataContext = new ActivationAndOrderDetailViewModel(order);
            activationAndOrderDetailView.ShowInTaskbar = false;
            activationAndOrderDetailView.Owner = Application.Current.MainWindow;
            activationAndOrderDetailView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            CommonAttribute.SetCornerRadius(activationAndOrderDetailView, TSResourceResetHelper.WinCornerRadius);
            activationAndOrderDetailView.ShowDialog();
        }
        catch (Exception ex)
        {
            AidedBase.LogProt?.Error($"{nameof(ShowPayOrderInformationDialog)}异常", ex);
        }
    }
    /// <summary>
    /// 显示一个消息对话框
    /// </summary>
    /// <param name="select"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ShowMassageDialog(Window window, string select = WinMessageFormModel.UserDealPrivacyPolicy)
    {
        // There is no try/catch in this method, so any exception while building or showing the
        // window reaches the caller.
        AidedBase.LogProt?.Info("ShowMassageDialog:" + select);
        var winMessageForm = new WinMessageForm();
        winMessageForm.DataContext = new WinMessageFormModel(select);
        winMessageForm.ShowInTaskbar = false;
        // The owner is the window passed in rather than the main window, so this dialog can sit on
        // top of another dialog.
        winMessageForm.Owner = window;
        winMessageForm.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        CommonAttribute.SetCornerRadius(winMessageForm, TSResourceResetHelper.WinCornerRadius);
        // ShowDialog returns a nullable bool; comparing it with true turns both false and null
        // into false, so only an explicit confirmation returns true.
        return winMessageForm.ShowDialog()==true;
    }

    /// <summary>
    /// 获取嵌入式购买版本
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetIxdeNiaVersion()
    {
        try
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assembly.GetName();
            return assemblyName.Version.ToString();
        }
        catch (Exception ex)
        {
            AidedBase.LogProt?.Error(nameof(GetIxdeNiaVersion), ex);
            return "获取版本失败";
        }
    }

    /// <summary>
    /// 获取计算机信息
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetComputerInformation()
    {
        AidedBase.LogProt?.Info(nameof(GetComputerInformation));
        // The computer information string is returned with its leading and trailing whitespace
        // removed.
        return AidedBase.ComputerInformation().Trim();
    }
}
