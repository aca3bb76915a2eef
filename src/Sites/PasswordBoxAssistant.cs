/*
 * Attached properties that let a PasswordBox take part in data binding, since its Password
 * property is not a dependency property. Setting BindPassword to true subscribes to
 * PasswordChanged, and each change is copied into BoundPassword, which a binding can target.
 * Values arriving the other way through BoundPassword are written into the box. The private
 * UpdatingPassword flag prevents writing back a value the box itself just produced.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixdalin.ReaderConfigTool.Sites
{
    public static class PasswordBoxAssistant
    {
        public static void SetBindPassword(DependencyObject dp, bool value)
        {
            dp.SetValue(BindPassword, value);
        }
        public static bool GetBindPassword(DependencyObject dp)
        {
            return (bool)dp.GetValue(BindPassword);
        }
        public static string GetBoundPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(BoundPassword);
        }
        public static void SetBoundPassword(DependencyObject dp, string value)
        {
            dp.SetValue(BoundPassword, value);
        }

        public static readonly DependencyProperty BoundPassword = DependencyProperty.RegisterAttached("BoundPassword", typeof(string), typeof(PasswordBoxAssistant), new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnBoundPasswordChanged)));

        private static void OnBoundPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = d as PasswordBox;
            // A BoundPassword value that arrives while BindPassword is false is not written into
            // the box.
            if (passwordBox == null || !GetBindPassword(d))
                return;
            // Detaching while Password is assigned stops that assignment from raising
            // HandlePasswordChanged and echoing back into BoundPassword.
            passwordBox.PasswordChanged -= HandlePasswordChanged;

            var newPassword = (string)e.NewValue;

            if (!GetUpdatingPassword(passwordBox))
            {
                passwordBox.Password = newPassword;
            }

            passwordBox.PasswordChanged += HandlePasswordChanged;
        }

        public static readonly DependencyProperty BindPassword = DependencyProperty.RegisterAttached("BindPassword", typeof(bool), typeof(PasswordBoxAssistant),
            new PropertyMetadata(false, new PropertyChangedCallback(OnBindPasswordChanged)));
        static void OnBindPasswordChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = dp as PasswordBox;
            if (passwordBox == null)
                return;

            bool wasBound = (bool)(e.OldValue);
            bool needToBind = (bool)(e.NewValue);

            // Property-changed callbacks fire only on a real change, so exactly one of these two
            // branches runs.
            if (wasBound)
            {
                passwordBox.PasswordChanged -= HandlePasswordChanged;
            }

            if (needToBind)
            {
                passwordBox.PasswordChanged += HandlePasswordChanged;
            }
        }

        private static void HandlePasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;

            // OnBoundPasswordChanged runs synchronously inside SetBoundPassword and sees this
            // flag, so it skips writing the same text back into the box.
            SetUpdatingPassword(passwordBox, true);
            SetBoundPassword(passwordBox, passwordBox.Password);
            SetUpdatingPassword(passwordBox, false);
        }

        static readonly DependencyProperty UpdatingPassword =
            DependencyProperty.RegisterAttached("UpdatingPassword", typeof(bool),
            typeof(PasswordBoxAssistant), new PropertyMetadata(false));


        private static bool GetUpdatingPassword(DependencyObject dp)
        {
            return (bool)dp.GetValue(UpdatingPassword);
        }
        private static void SetUpdatingPassword(DependencyObject dp, bool value)
        {
            dp.SetValue(UpdatingPassword, value);
        }
    }
}
