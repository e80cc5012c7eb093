/*
 * Options for merging words: whether to keep intermediate results, a filter for merged words, and
 * a pairwise merge predicate.
 */
using System;

namespace UiPath.Shared.Text
{
    public interface IMergeOptions
    {
        bool KeepIntermediateResults { get; }
        Func<IWordInfo, bool> MergedWordFilter { get; }
        Func<IWordInfo, IWordInfo, bool> CanMerge { get; }
    }
}
