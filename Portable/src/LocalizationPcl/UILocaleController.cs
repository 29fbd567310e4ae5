/*
 * Keeps a single shared list of localizable controls and switches the UI language by setting the
 * calling thread's culture and then asking every registered control to refresh its strings.
 * Register adds a control, refreshes it at once, and removes it when the control raises OnDestroy.
 * The static Languages table maps each LanguageValue to a culture, and both lookup methods search
 * it in order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace LocalizationPcl
{
    public interface ILocalizable
    {
        event EventHandler OnDestroy;
        void UpdateLocalizedStrings();
    }
    
    public class UILocaleController
    {
        /// <summary>
        /// One shared instance, so registrations from every caller end up in the same control list.
        /// </summary>
        private static UILocaleController _instance = new UILocaleController();
        public static UILocaleController Instance
        {
            get
            {
                return _instance;
            }
        }
        
        public enum LanguageValue
        {
            System,
            English,
            Русский,
            Українська
        }
        
        public struct LanguageCulture
        {
            public LanguageValue Language;
            public CultureInfo Culture;
        }
        
        public static readonly IList<LanguageCulture> Languages;
        
        static UILocaleController()
        {
            var list = new List<LanguageCulture>();
            
            // The System entry is fixed to the UI culture of the thread that triggers the static
            // constructor, so a later SetLanguage call does not change what System maps to.
            list.Add(new LanguageCulture { Language = LanguageValue.System, Culture = CultureInfo.CurrentUICulture});
            list.Add(new LanguageCulture { Language = LanguageValue.English, Culture = new CultureInfo("en-US")});
            list.Add(new LanguageCulture { Language = LanguageValue.Русский, Culture = new CultureInfo("ru-RU")});
            list.Add(new LanguageCulture { Language = LanguageValue.Українська, Culture = new CultureInfo("uk-UA")});
            
            Languages = list;
        }
        
        private List<ILocalizable> _controls = new List<ILocalizable>();
        
        public void Register(ILocalizable control)
        {
            _controls.Add(control);
            control.UpdateLocalizedStrings();
            
            // The handler captures this control, so each OnDestroy event removes that control from
            // the list.
            control.OnDestroy += (s, e) => { _controls.Remove(control); };
        }
        
        /// <summary>
        /// В зависимости от платформы может не полностью переопределить культуру потока.
        /// Например, на Windows Phone после вызова метода примерно половины элементов на формах
        /// используют установленную культуру, а вторая половина использует системную культуру.
        /// Другой пример: C#-константы DateTime.Now правильно учитывают культуру потока, но
        /// DataTemplate-привязки Now останутся на системной культуре.
        /// </summary>
        public void SetThreadCulture(Thread targetThread, CultureInfo culture)
        {
            targetThread.CurrentCulture = culture;
            targetThread.CurrentUICulture = culture;
        }
        
        private void NotifyControls()
        {
            foreach (var control in _controls)
            {
                control.UpdateLocalizedStrings();
            }
        }
        
        /// <summary>
        /// Only the calling thread's culture changes; other threads keep their own culture.
        /// </summary>
        public void SetLanguage(LanguageValue languageValue)
        {
            var culture = LanguageToLocale(languageValue);
            
            // Потоку переднего фона (эффективно только в кроссплатформенных приложениях) устанавливаем
            // переданную культуру.
            SetThreadCulture(Thread.CurrentThread, culture);
            
            // Уведомляем текущие формы.
            NotifyControls();
        }
        
        public static CultureInfo LanguageToLocale(LanguageValue lang)
        {
            // LanguageStruct is a struct, so if nothing matches, FirstOrDefault returns a default
            // entry and the result is a null Culture.
            var languageCulture = Languages.FirstOrDefault(item => item.Language == lang);
            return languageCulture.Culture;
        }
        
        public static LanguageValue LocaleToLanguage(string locale)
        {
            // Names are compared by exact string equality, and the first match wins. If the system
            // culture is "en-US", then "en-US" returns System, not English. A locale with no
            // match, such as "ru", gives default(LanguageValue), which is System.
            var languageCulture = Languages.FirstOrDefault(item => item.Culture.Name == locale);
            return languageCulture.Language;
        }
    }
}
