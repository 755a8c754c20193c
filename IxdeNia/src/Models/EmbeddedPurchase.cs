/*
 * Plain style settings for the purchase dialog, filled from JSON. Every property has a public get
 * and set so a serializer can populate it, and keys absent from the file leave strings null and
 * numbers 0. Flags are kept as the text "true" or "false" and colours as hex text, so consumers
 * must parse them and handle null.
 */
namespace IxdeNia.Models
{
	/// <summary>
	/// StyleResource.json 的 EmbeddedPurchases 部分：购买弹窗的圆角、标题高度和颜色（"#RRGGBB" 或 "#AARRGGBB"）
	/// </summary>
	public class EmbeddedPurchase
	{
		/// <summary> 购买弹窗打开次数统计地址 </summary>
		public string ShowBuyUrl { get; set; }

		/// <summary> 是否默认勾选条款，"true" 或 "false" </summary>
		public string IsAcceptTerms { get; set; }

		/// <summary> 套餐选中样式，"true" 或 "false" </summary>
		public string ComboCheckedStye { get; set; }

		/// <summary>
		/// Radii for the window, text boxes and buttons are numbers, so a missing key reads as 0,
		/// not null, unlike the string entries.
		/// </summary>
		public double WinCornerRadius { get; set; }

		public double TextboBoxCornerRadius { get; set; }

		public double ButtonCornerRadius { get; set; }

		/// <summary>
		/// Height of the dialog's top area; like the radii, it defaults to 0 when the key is
		/// missing.
		/// </summary>
		public double WinTopHeight { get; set; }

		/// <summary>
		/// Colour entries start here. Each is "#RRGGBB" (opaque) or "#AARRGGBB"; e.g. "#80FFFFFF"
		/// is white at alpha 0x80 = 128 of 255, about half opacity.
		/// </summary>
		public string Accentcolor { get; set; }
		public string AccentBackcolor { get; set; }
		public string AccentcolorTwo { get; set; }
		public string ErrorPrompt { get; set; }
		public string SuccesPrompt { get; set; }
		/// <summary>
		/// Property names double as the JSON keys, so renaming one changes which key fills it, and
		/// the old key is then ignored.
		/// </summary>
		public string OneLevelText { get; set; }
		public string TwoLevelText { get; set; }
		public string PromptAndIocn { get; set; }
		public string BackgroundGreyVital { get; set; }
		public string BackgroundGrey { get; set; }
		public string WinTilteColor { get; set; }
		public string WinBorderBrush { get; set; }
		public string WinBackGround { get; set; }
		public string CloseBtnColor { get; set; }
		public string CloseBtnFouscColor { get; set; }
		public string CloseBtnDisableColor { get; set; }
		/// <summary>
		/// Combo entries mostly come in pairs, a plain name and the same name with Checked, so
		/// changing how a package looks usually means editing both.
		/// </summary>
		public string ComboBorderColor { get; set; }
		public string ComboBorderCheckedColor { get; set; }
		public string ComboContentBackColorStart { get; set; }
		public string ComboContentBackColorEnd { get; set; }
		public string ComboContentBackCheckedColorStart { get; set; }
		public string ComboContentBackCheckedColorEnd { get; set; }
		public string ComboRecommendLabelMinRadiuColor { get; set; }
		public string ComboRecommendLabelMinRadiuIsCheckedColor { get; set; }
		public string ComboCheckBoxBackColor { get; set; }
		public string ComboMaxRircleStartColor { get; set; }
		public string ComboMaxRircleEndColor { get; set; }
		public string ComboMaxRircleStartCheckedColor { get; set; }
		public string ComboMaxRircleEndCheckedColor { get; set; }
		public string ComboMinRircleColor { get; set; }
		public string ComboMinRircleCheckedColor { get; set; }
		public string ComboProjectionColor { get; set; }
		public string ComboCheckedIocColor { get; set; }
		public string ComboCheckedIocColorTwo { get; set; }
		public string ComboCheckedIocBackColor { get; set; }
		public string ComboCheckedIocBackColorTwo { get; set; }
		public string ComboRecommendLabelBackColor { get; set; }
		public string ComboRecommendLabelTitleColor { get; set; }
		public string ComboRecommendTextColor { get; set; }
		public string ComboRecommendTextCheckedColor { get; set; }
		public string ComboNewPriceTextColor { get; set; }
		public string ComboNewPriceTextCheckedColor { get; set; }
		public string ComboFollowMonthTextColor { get; set; }
		public string ComboFollowMonthTextCheckedColor { get; set; }
		public string ComboDetailBackColor { get; set; }
		public string ComboDetailBackCheckedColor { get; set; }
		public string ComboLeftRightBtnBackColor { get; set; }
		public string ComboLeftRightIocColor { get; set; }
		public string ComboLeftRightMaskColor { get; set; }
		public string ComboDetailPageColor { get; set; }
		public string ComboDetailPageCheckedColor { get; set; }
		/// <summary>
		/// Text box colours; as with every string here, a null value means the key was absent from
		/// the file.
		/// </summary>
		public string TextBoxBackColor { get; set; }
		public string TextBoxBorderColor { get; set; }
		public string TextBoxTextColor { get; set; }
		public string TextBoxFouseColor { get; set; }
		public string TextBoxErrorColor { get; set; }
		public string BtnVerifyCodeColor { get; set; }
		public string SubmitBtnTextColor { get; set; }
		public string SubmitBtnBackStartColor { get; set; }
		public string SubmitBtnBackEndColor { get; set; }
		public string SubmitBtnFouseColor { get; set; }
		public string SubmitBtnIocColor { get; set; }
		public string WinLinkColor { get; set; }
		public string WinbottomAidedTextColor { get; set; }
		/// <summary>
		/// Toast and message entries; the left and right button colours are set independently, each
		/// with its own Start and End pair.
		/// </summary>
		public string ToastErrorIocBackColor { get; set; }
		public string MassageTextLeftBtnTextColor { get; set; }
		public string MassageTextRightBtnTextColor { get; set; }
		public string MassageTextLeftBtnColorStart { get; set; }
		public string MassageTextLeftBtnColorEnd { get; set; }
		public string MassageTextRightBtnColorStart { get; set; }
		public string MassageTextRightBtnColorEnd { get; set; }
		public string MassageTextLeftBtnFouseColor { get; set; }
		public string MassageTextRightBtnFouseColor { get; set; }
		public string MassageBackIsOutBuyIocnColor { get; set; }
		public string PayComboDataBackColor { get; set; }
		public string PayComboReturnIocColor { get; set; }
		public string PayComboReturnIocFouseColor { get; set; }
		public string PayComboWinMaskColor { get; set; }
		public string PayComboQRcodeIocColor { get; set; }
		public string PayComboQRcodeMaskColor { get; set; }
		public string PayComboQRcodeMaskIocBackColor { get; set; }
		public string PayComboQRcodeMaskIocColor { get; set; }
		/// <summary>
		/// Activation colours come per state (loading, success, failed), each with separate Ioc and
		/// Text entries.
		/// </summary>
		public string ActivationLoadingIocColor { get; set; }
		public string ActivationLoadingTextColor { get; set; }
		public string ActivationSuccesIocColor { get; set; }
		public string ActivationSuccesTextColor { get; set; }
		public string ActivationFailedIocColor { get; set; }
		public string ActivationFailedTextColor { get; set; }
		public string ActivationCopySuccesIocColor { get; set; }
		public string ActivationCopySucMesBackColor { get; set; }
		public string ActivationCopySucMessBorderInnyColor { get; set; }
		public string ActivationCopyTextColor { get; set; }
		public string ActivationOrderBorderColor { get; set; }
		public string ActivationOrderBackColor { get; set; }
		public string ActivationRegisterEmailTextColor { get; set; }
		public string ActivationRegisterCodeTextColor { get; set; }
	}
}
