/*
 * Static helpers that build and start WPF storyboards on designer controls: a size wobble, a red
 * shake with glow, colored shadow pulses, margin slides and a shadow fade-out. Each public method
 * creates new animation objects, adds them to a new Storyboard, sets the target element and
 * property path, and calls Begin at once, so nothing is returned or kept between calls. The
 * private builders turn simple data into animations. genAnimation makes From/To double animations
 * with an encoded repeat mode. The keyframe and translation builders turn tables of scale factors
 * or margin offsets into animations relative to the element's size or margin at call time.
 * Animations on "Effect.Opacity" or "Effect.BlurRadius" need an effect already on the element,
 * which Incorrect and Pulse set themselves.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Windows.Media.Effects;

namespace UiPath.Shared.Activities.Design.Animations
{
    public static class Animations
    {
        #region [public methods]
        /// <summary>
        /// Wobbles the element over one second. Width and height are keyed to multiples of the
        /// current ActualWidth and ActualHeight and move in opposite directions. Both end at factor
        /// 1.00, so the final size equals the size at call time.
        /// </summary>
        public static void Rubberband(FrameworkElement controlObject)
        {
            var duration = 1.0;
            // Each pair is (scale factor, position in percent of the duration); for a 200-wide
            // element the 1.25 entry gives width 250 at 0.3 s.
            var widthFrames =
                new List<KeyValuePair<double, double>>(){
                    new KeyValuePair<double, double>(1.00,   0D),
                    new KeyValuePair<double, double>(1.25,30D),
                    new KeyValuePair<double, double>(.75,  40D),
                    new KeyValuePair<double, double>(1.15,  50D),
                    new KeyValuePair<double, double>(.95,  65D),
                    new KeyValuePair<double, double>(1.05,  75D),
                    new KeyValuePair<double, double>(1.00, 100D)
                };
            var heightFrames =
                new List<KeyValuePair<double, double>>(){
                    new KeyValuePair<double, double>(1.00,   0D),
                    new KeyValuePair<double, double>(.75,30D),
                    new KeyValuePair<double, double>(1.25,  40D),
                    new KeyValuePair<double, double>(.85,  50D),
                    new KeyValuePair<double, double>(1.05,  65D),
                    new KeyValuePair<double, double>(.95,  75D),
                    new KeyValuePair<double, double>(1.00, 100D)
                };

            // Sizes are read once here; an element not yet laid out has ActualWidth and
            // ActualHeight of 0, so every keyframe would be 0.
            var widthAnimation = keyframeAnimationDilation(widthFrames, duration, controlObject.ActualWidth);
            var heightAnimation = keyframeAnimationDilation(heightFrames, duration, controlObject.ActualHeight);
            var storyrubberband = new Storyboard();
            // Only the storyboard gets a target, and both child animations inherit it, so only
            // their properties are set.
            Storyboard.SetTarget(storyrubberband, controlObject);
            Storyboard.SetTargetProperty(widthAnimation, new PropertyPath(FrameworkElement.WidthProperty));
            Storyboard.SetTargetProperty(heightAnimation, new PropertyPath(FrameworkElement.HeightProperty));
            storyrubberband.Children.Add(heightAnimation);
            storyrubberband.Children.Add(widthAnimation);
            // With the default HoldEnd fill, Width and Height stay fixed at the last keyframe
            // values after the storyboard finishes.
            storyrubberband.Begin();
        }
        /// <summary>
        /// Shakes the element sideways for half a second while a red shadow glow appears and
        /// spreads out.
        /// </summary>
        public static void Incorrect(FrameworkElement controlObject)
        {
            DropShadowEffect shadow = new DropShadowEffect()
            {
                Color = Colors.Red,
                ShadowDepth = 0,
                BlurRadius = 0,
                Opacity = 0
            };

            var duration = 0.50;

            // The effect must be on the element before the storyboard starts, because two of the
            // animations reach it through the Effect property path.
            controlObject.Effect = shadow;

            // Each entry is (offsets in left, top, right, bottom order, time as a fraction 0..1 of
            // the duration). Adding -10 to Left and +10 to Right shifts the element 10 units left,
            // so at 0.225 of 0.5 s, about 0.11 s, it is furthest left.
            var translationFrames = new List<KeyValuePair<List<double>, double>>() {
                    new KeyValuePair<List<double>,double>(new List<double>(){0,0,0,0},0.00),
                    new KeyValuePair<List<double>,double>(new List<double>(){-10,0,10,0},0.225),
                    new KeyValuePair<List<double>,double>(new List<double>(){10,0,-10,0},0.450),
                    new KeyValuePair<List<double>,double>(new List<double>(){0,0,0,0},0.50),
                    new KeyValuePair<List<double>,double>(new List<double>(){-7,0,7,0},0.725),
                    new KeyValuePair<List<double>,double>(new List<double>(){5,0,-5,0},0.900),
                    new KeyValuePair<List<double>,double>(new List<double>(){0,0,0,0},1.0)
            };

            // Opacity starts at 1, overriding the effect's initial 0, and fades to 0 over 7 s,
            // while the blur grows from 0 to 100 over 10 s; both outlast the 0.5 s shake.
            var animationOpacity = genAnimation(1, 0, 7, 0);
            var animationBlur = genAnimation(0, 100, 10, 0);
            // Offsets are added to the margin read now, and the last frame is all zeros, so the
            // shake ends on that margin.
            var animationTransform = keyframeAnimationTranslation(translationFrames, duration, controlObject.Margin);

            var storyIncorrect = new Storyboard();
            Storyboard.SetTarget(storyIncorrect, controlObject);
            Storyboard.SetTarget(animationOpacity, controlObject);
            Storyboard.SetTargetProperty(animationOpacity, new PropertyPath("Effect.Opacity"));
            Storyboard.SetTarget(animationBlur, controlObject);
            Storyboard.SetTargetProperty(animationBlur, new PropertyPath("Effect.BlurRadius"));
            // The margin animation has no target of its own and takes the storyboard's.
            Storyboard.SetTargetProperty(animationTransform, new PropertyPath(FrameworkElement.MarginProperty));
            storyIncorrect.Children.Add(animationTransform);
            storyIncorrect.Children.Add(animationOpacity);
            storyIncorrect.Children.Add(animationBlur);
            storyIncorrect.Begin();
        }
        /// <summary>
        /// Red glow pulse using Pulse's defaults of 0.5 s and one repetition.
        /// </summary>
        public static void AlertFail(ContentControl controlObject)
        {
            Pulse(controlObject, Colors.Red);
        }
        /// <summary>
        /// Same pulse as AlertFail, in lime.
        /// </summary>
        public static void AlertSucceed(ContentControl controlObject)
        {
            Pulse(controlObject, Colors.Lime);
        }
        /// <summary>
        /// Fades the element in over duration seconds while its top and bottom margins both grow by
        /// its current ActualHeight over a fixed 1.5 s.
        /// </summary>
        public static void SlideDown(ContentControl controlObject, double duration)
        {
            // Offsets in left, top, right, bottom order; the height is read once at call time.
            var translationFrames = new List<double>() {
                    0,controlObject.ActualHeight,
                    0,controlObject.ActualHeight
                };

            // The slide always lasts 1.5 s; the duration argument only sets the fade.
            var animationTransform = translationAnimation(controlObject.Margin, translationFrames, 1.5);
            var animationopacity = genAnimation(0, 1, duration, 0);
            var storyslidedown = new Storyboard();
            // This storyboard has no target of its own, so each animation is given the element
            // directly.
            Storyboard.SetTarget(animationTransform, controlObject);
            Storyboard.SetTarget(animationopacity, controlObject);
            Storyboard.SetTargetProperty(animationopacity, new PropertyPath(ContentControl.OpacityProperty));
            Storyboard.SetTargetProperty(animationTransform, new PropertyPath(FrameworkElement.MarginProperty));
            storyslidedown.Children.Add(animationTransform);
            storyslidedown.Children.Add(animationopacity);
            storyslidedown.Begin();
        }
        /// <summary>
        /// Mirror of SlideDown: it subtracts ActualHeight from the top and bottom margins over 1.5
        /// s and fades from opacity 1 to 0 over duration seconds.
        /// </summary>
        public static void SlideUp(ContentControl controlObject, double duration)
        {
            var translationFrames = new List<double>() {
                    0,-1*controlObject.ActualHeight ,
                    0, -1*controlObject.ActualHeight
                };

            var animationTransform = translationAnimation(controlObject.Margin, translationFrames, 1.5);
            var animationopacity = genAnimation(1, 0, duration, 0);
            var storyslideup = new Storyboard();
            Storyboard.SetTarget(animationTransform, controlObject);
            Storyboard.SetTarget(animationopacity, controlObject);
            Storyboard.SetTargetProperty(animationopacity, new PropertyPath(ContentControl.OpacityProperty));
            Storyboard.SetTargetProperty(animationTransform, new PropertyPath(FrameworkElement.MarginProperty));
            storyslideup.Children.Add(animationTransform);
            storyslideup.Children.Add(animationopacity);
            storyslideup.Begin();
        }
        /// <summary>
        /// Moves the margin to the given originalMargin instead of by a fixed offset, for example
        /// back to where it was before SlideDown, while fading out.
        /// </summary>
        public static void SlideUp(ContentControl controlObject, double duration, Thickness originalMargin)
        {
            var animationTransform = translationAnimation(controlObject.Margin, originalMargin, 1.5);
            var animationopacity = genAnimation(1, 0, duration, 0);
            var storyslideup = new Storyboard();
            Storyboard.SetTarget(animationTransform, controlObject);
            Storyboard.SetTarget(animationopacity, controlObject);
            Storyboard.SetTargetProperty(animationopacity, new PropertyPath(ContentControl.OpacityProperty));
            Storyboard.SetTargetProperty(animationTransform, new PropertyPath(FrameworkElement.MarginProperty));
            storyslideup.Children.Add(animationTransform);
            storyslideup.Children.Add(animationopacity);
            storyslideup.Begin();
        }
        #endregion

        #region[private methods]
        /// <summary>
        /// Builds a From/To animation whose repetitions argument encodes the mode. -1 runs forward
        /// and back forever, 0 runs forward once and stops, and any other value runs forward and
        /// back that many times.
        /// </summary>
        private static DoubleAnimation genAnimation(double from, double to, double durSeconds, int repetitions)
        {
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = from;
            animation.To = to;
            animation.Duration = new Duration(TimeSpan.FromSeconds(durSeconds));
            if (repetitions == -1)
            {
                animation.AutoReverse = true;
                animation.RepeatBehavior = RepeatBehavior.Forever;
            }
            else if (repetitions == 0)
            {
                animation.AutoReverse = false;
                animation.RepeatBehavior = new RepeatBehavior(1);
            }
            else
            {
                // Each repeat counts a full forward-and-back cycle, so repetitions 2 with 0.5 s
                // takes 2 s in total.
                animation.AutoReverse = true;
                animation.RepeatBehavior = new RepeatBehavior(repetitions);
            }
            return animation;
        }
        /// <summary>
        /// Fades the current effect's opacity from 1 to 0 over 0.5 s. It reuses whatever effect is
        /// on the element, so one must already be set, as Pulse and Incorrect do.
        /// </summary>
        public static void KillEffect(FrameworkElement controlObject)
        {
            var storypulse = new Storyboard();
            var animationpulse = genAnimation(1, 0, 0.5, 0);
            Storyboard.SetTarget(animationpulse, controlObject);
            Storyboard.SetTargetProperty(animationpulse, new PropertyPath("Effect.Opacity"));
            storypulse.Children.Add(animationpulse);
            storypulse.Begin();
        }

        /// <summary>
        /// Puts a new drop shadow of pulseColor with no offset on the element and animates its
        /// blur. The repetitions argument follows genAnimation's modes and also decides the
        /// shadow's starting opacity and whether an opacity fade runs.
        /// </summary>
        public static void Pulse(FrameworkElement controlObject,Color pulseColor,double duration = 0.5, int repetitions = 1)
        {

            // With 0 the shadow is fully visible and the blur grows once from 0 to 25 and holds,
            // leaving a steady glow. With -1 it is fully visible too, and the blur pulses forever.
            if (repetitions == 0 || repetitions == -1)
            {
                var Shadow = new DropShadowEffect()
                {
                    Color = pulseColor,
                    ShadowDepth = 0,
                    BlurRadius = 0,
                    Opacity = 1
                };
                controlObject.Effect = Shadow;

            }
            else
            {
                // For positive counts the shadow starts hidden, but the opacity animation added
                // below starts from 1, so it shows as soon as the storyboard begins.
                var Shadow = new DropShadowEffect()
                {
                    Color = pulseColor,
                    ShadowDepth = 0,
                    BlurRadius = 0,
                    Opacity = 0
                };
                controlObject.Effect = Shadow;
            }
            // With the defaults (0.5 s, 1) the blur grows from 0 to 25 in 0.5 s and shrinks back,
            // 1 s in all.
            var animationPulseRadius = genAnimation(0, 25, duration, repetitions);
            var storypulse = new Storyboard();

            Storyboard.SetTarget(animationPulseRadius, controlObject);
            Storyboard.SetTargetProperty(animationPulseRadius, new PropertyPath("Effect.BlurRadius"));


            storypulse.Children.Add(animationPulseRadius);
            if (repetitions > 0)
            {
                // The fade runs 20 times longer per repetition than the blur. With the defaults it
                // goes from 1 to 0 over 10 s, and because genAnimation reverses positive counts,
                // back toward 1 over another 10 s.
                var animationPulseOpacity = genAnimation(1, 0, duration * repetitions * 20, repetitions);
                Storyboard.SetTarget(animationPulseOpacity, controlObject);
                Storyboard.SetTargetProperty(animationPulseOpacity, new PropertyPath("Effect.Opacity"));
                storypulse.Children.Add(animationPulseOpacity);
            }

            storypulse.Begin();
        }
        /// <summary>
        /// Turns (scale factor, percent) pairs into linear keyframes: each value is factor times
        /// original and each time is percent divided by 100, because KeyTime.FromPercent takes a
        /// fraction from 0 to 1. For example, (0.75, 40) with original 80 becomes 60 at 40% of the
        /// run.
        /// </summary>
        private static DoubleAnimationUsingKeyFrames keyframeAnimationDilation(List<KeyValuePair<double, double>> frames, double duration, double original)
        {
            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
            DoubleKeyFrameCollection keyframes = new DoubleKeyFrameCollection();
            foreach (KeyValuePair<double, double> frame in frames)
            {
                LinearDoubleKeyFrame keyframe = new LinearDoubleKeyFrame(frame.Key * original, KeyTime.FromPercent(frame.Value / 100));
                keyframes.Add(keyframe);
            }
            animation.KeyFrames = keyframes;
            animation.Duration = new Duration(TimeSpan.FromSeconds(duration));
            return animation;
        }

        /// <summary>
        /// Generate translation animation for objects from simple changes
        /// </summary>
        /// <param name="current">Current thickness margins of the objects</param>
        /// <param name="changes">List of 4 floating point number representing change to margins in [left,top,right,bottom] order</param>
        /// <param name="duration">Duration of animation</param>
        /// <returns></returns>
        private static ThicknessAnimation translationAnimation(Thickness current, List<double> changes, double duration)
        {
            ThicknessAnimation animation = new ThicknessAnimation();
            animation.From = current;
            // Each change is added to the matching side of current; a list with fewer than four
            // entries throws when indexed.
            animation.To = new Thickness(current.Left + changes[0], current.Top + changes[1], current.Right + changes[2], current.Bottom + changes[3]);
            animation.Duration = new Duration(TimeSpan.FromSeconds(duration));

            return animation;
        }

        /// <summary>
        /// Generate translation animation for objects from simple changes
        /// </summary>
        /// <param name="current">Current thickness margins of the objects</param>
        /// <param name="newMargin">Thickness object storing the new margin values</param>
        /// <param name="duration">Duration of animation</param>
        /// <returns></returns>
        private static ThicknessAnimation translationAnimation(Thickness current, Thickness newMargin, double duration)
        {
            // Unlike the list overload, the target margin is absolute rather than an offset from
            // current.
            ThicknessAnimation animation = new ThicknessAnimation
            {
                From = current,
                To = newMargin,
                Duration = new Duration(TimeSpan.FromSeconds(duration))
            };
            return animation;
        }

        /// <summary>
        /// Generate translation keyframe animation for objects from a keyframes list
        /// </summary>
        /// <param name="frames">List of which every item shows a translation and during time in percent form</param>
        /// <param name="duration">Duration of complete animation</param>
        /// <param name="original">Original thickness margins of the item object</param>
        /// <returns></returns>
        private static ThicknessAnimationUsingKeyFrames keyframeAnimationTranslation(List<KeyValuePair<List<double>, double>> frames, double duration, Thickness original)
        {
            // The original margin is read once, and every keyframe is that margin plus the frame's
            // offsets, so a frame of zeros returns exactly to it.
            var top = original.Top;
            var bottom = original.Bottom;
            var left = original.Left;
            var right = original.Right;

            ThicknessAnimationUsingKeyFrames animation = new ThicknessAnimationUsingKeyFrames();
            ThicknessKeyFrameCollection keyframes = new ThicknessKeyFrameCollection();
            foreach (KeyValuePair<List<double>, double> frame in frames)
            {
                // Frame times are used as fractions directly, unlike keyframeAnimationDilation,
                // which divides percents by 100, so tables passed here must already be in the
                // range 0..1.
                LinearThicknessKeyFrame keyframe =
                    new LinearThicknessKeyFrame(new Thickness(left + frame.Key[0], top + frame.Key[1], right + frame.Key[2], bottom + frame.Key[3]),
                    KeyTime.FromPercent(frame.Value));
                keyframes.Add(keyframe);
            }
            animation.KeyFrames = keyframes;
            // Keyframe times scale to this duration: with 0.5 s, a frame at 0.9 lands at 0.45 s.
            animation.Duration = new Duration(TimeSpan.FromSeconds(duration));
            return animation;
        }
        #endregion
    }
}
