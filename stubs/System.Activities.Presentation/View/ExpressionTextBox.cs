// Stand-in for System.Activities.Presentation.View.ExpressionTextBox of the .NET Framework workflow
// designer: a text box for one expression of ExpressionType. It shows a text literal in quotes, any
// other literal as its value and a text expression as its text. When it loses focus, the text
// becomes a literal if it is one ("quoted" for text, a plain value for other simple types), else a
// Visual Basic expression; an empty box gives no expression.
using System.Activities.Expressions;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualBasic.Activities;

namespace System.Activities.Presentation.View
{
    public class ExpressionTextBox : ContentControl
    {
        public static readonly DependencyProperty ExpressionProperty =
            DependencyProperty.Register(nameof(Expression), typeof(ModelItem), typeof(ExpressionTextBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ExpressionTextBox)d).ShowExpression()));

        public static readonly DependencyProperty ExpressionTypeProperty =
            DependencyProperty.Register(nameof(ExpressionType), typeof(Type), typeof(ExpressionTextBox), new PropertyMetadata(typeof(object)));

        public static readonly DependencyProperty OwnerActivityProperty =
            DependencyProperty.Register(nameof(OwnerActivity), typeof(ModelItem), typeof(ExpressionTextBox));

        /// <summary>
        /// HintText is shown here only as the inner text box's tooltip, while the designer's
        /// ExpressionTextBox shows it as grey hint text inside the empty box.
        /// </summary>
        public static readonly DependencyProperty HintTextProperty =
            DependencyProperty.Register(nameof(HintText), typeof(string), typeof(ExpressionTextBox),
                new PropertyMetadata(null, (d, e) => ((ExpressionTextBox)d).textBox.ToolTip = e.NewValue));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(ExpressionTextBox),
                new PropertyMetadata(false, (d, e) => ((ExpressionTextBox)d).textBox.IsReadOnly = (bool)e.NewValue));

        private readonly TextBox textBox = new TextBox();

        public ExpressionTextBox()
        {
            Content = textBox;
            textBox.LostFocus += (s, e) => Commit();
        }

        public ModelItem Expression
        {
            get { return (ModelItem)GetValue(ExpressionProperty); }
            set { SetValue(ExpressionProperty, value); }
        }

        public Type ExpressionType
        {
            get { return (Type)GetValue(ExpressionTypeProperty); }
            set { SetValue(ExpressionTypeProperty, value); }
        }

        public ModelItem OwnerActivity
        {
            get { return (ModelItem)GetValue(OwnerActivityProperty); }
            set { SetValue(OwnerActivityProperty, value); }
        }

        public string HintText
        {
            get { return (string)GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        private void ShowExpression()
        {
            var expression = Expression?.GetCurrentValue();
            if (expression is ITextExpression text)
            {
                textBox.Text = text.ExpressionText;
            }
            else if (expression is Literal<string> literal)
            {
                textBox.Text = "\"" + (literal.Value ?? "").Replace("\"", "\"\"") + "\"";
            }
            else
            {
                textBox.Text = expression?.ToString();
            }
        }

        private void Commit()
        {
            if (IsReadOnly)
            {
                return;
            }
            var text = textBox.Text.Trim();
            if (text.Length == 0)
            {
                Expression = null;
                return;
            }
            var type = ExpressionType ?? typeof(object);
            object value = null;
            var isLiteral = false;
            if (type == typeof(string))
            {
                isLiteral = text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\"");
                value = isLiteral ? text.Substring(1, text.Length - 2).Replace("\"\"", "\"") : null;
            }
            else if (type.IsPrimitive || type == typeof(decimal))
            {
                var converter = TypeDescriptor.GetConverter(type);
                try
                {
                    value = converter.ConvertFromInvariantString(text);
                    isLiteral = true;
                }
                catch (Exception)
                {
                    isLiteral = false;
                }
            }
            var expression = isLiteral
                ? Activator.CreateInstance(typeof(Literal<>).MakeGenericType(type), value)
                : Activator.CreateInstance(typeof(VisualBasicValue<>).MakeGenericType(type), text);
            Expression = new ModelItem(expression, OwnerActivity?.GetEditingContext());
        }
    }
}
